using System;
using UnityEngine;
using Xunit;

// Every test starts from an empty engine; tests run one at a time, as the engine is one per process.
[Collection("Host")]
public abstract class HostTest : IDisposable
{
	protected HostTest() { Host.Reset(); }

	public void Dispose() { Assert.Equal(0, Host.Exceptions); }
}
