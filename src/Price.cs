/*
 * Price tables set in the inspector. Gun power, fire rate and energy have one array per plane for
 * five planes. Indexes follow the upgrade steps. The class only stores these values.
 */
using UnityEngine;

public class Price : MonoBehaviour {

    // Gun Power
    public int[] GunPowerPricePlane1;
    public int[] GunPowerPricePlane2;
    public int[] GunPowerPricePlane3;
    public int[] GunPowerPricePlane4;
    public int[] GunPowerPricePlane5;
    
   // FireRate
    public int[] FireRatePricePlane1;
    public int[] FireRatePricePlane2;
    public int[] FireRatePricePlane3;
    public int[] FireRatePricePlane4;
    public int[] FireRatePricePlane5;
    
    //Energy
    public int[] EnergyPricePlane1;
    public int[] EnergyPricePlane2;
    public int[] EnergyPricePlane3;
    public int[] EnergyPricePlane4;
    public int[] EnergyPricePlane5;

    // MegaBomb, Magnet, Shield, MegaCoin,
    public int[] MegaBombPrice;
    public int[] MagnetPrice;
    public int[] ShieldPrice;
    public int[] MegaCoinPrice;
	
	
}
