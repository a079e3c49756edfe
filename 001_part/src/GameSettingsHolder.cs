/*
 * A serializable container of public tuning values that GameSettingsLoader uses as the shape of
 * the settings file. On import, the loader copies its fields into the static GameSettings. On
 * export, it builds a fresh instance from GameSettings and writes that out. Most entries come in
 * Easy/Med/Hard triples, with a few skill, timing and speed values alongside. The initializers
 * below are only the values a new instance starts with.
 */
using UnityEngine;

/// <summary>
/// The class has no methods, so its public fields are its entire content.
/// </summary>
[System.Serializable]
public class GameSettingsHolder
{
    /// <summary>
    /// Each field name is referenced directly in both copy methods of GameSettingsLoader and must
    /// match a GameSettings member. Renaming or removing a field here without changing those places
    /// stops the build.
    /// </summary>
    public int strafeEasyHealthInt = 0;
    public int strafeMedHealthInt = 0;
    public int strafeHardHealthInt = 0;
    public int strafeMaxExtraSkillHealthInt = 0;
    /// <summary>
    /// All three speed caps share the default 0.15, so the difficulties differ here only when
    /// loaded values replace them.
    /// </summary>
    public float strafeEasySpeedCapFloat = 0.15f;
    public float strafeMedSpeedCapFloat = 0.15f;
    public float strafeHardSpeedCapFloat = 0.15f;
    public float strafeMaxExtraSpeedFromSkillFloat = 0.05f;
    public float strafeAccelerationFloat = 6.1f;
    public float strafeGameScrollSpeedFloat = 0.065f;
    public int strafeGunDamageAmmountEasyInt = 1;
    public int strafeGunDamageAmmountMedInt = 1;
    public int strafeGunDamageAmmountHardInt = 1;
    public float strafeGunSpreadEasyFloat = 0.5f;
    public float strafeGunSpreadMedFloat = 0.5f;
    public float strafeGunSpreadHardFloat = 0.5f;
    /// <summary>
    /// This default is negative: -0.45 beside a 0.5 base spread. The loader copies the sign
    /// unchanged and checks no range.
    /// </summary>
    public float strafeGunSpreadSkillImprovementFloat = -0.45f;
    public float strafeGunFireSpeedEasyFloat = 0.15f;
    public float strafeGunFireSpeedMedFloat = 0.15f;
    public float strafeGunFireSpeedHardFloat = 0.15f;
    /// <summary>
    /// This default is also negative: -0.05 beside a 0.15 base fire speed per difficulty.
    /// </summary>
    public float strafeGunFireSpeedSkillImprovementFloat = -0.05f;
    public float strafeGunSoldierSplashRadiusFloat = 2.5f;
    public int strafeLargeTurretEasyHealthInt = 4;
    public int strafeLargeTurretMedHealthInt = 4;
    public int strafeLargeTurretHardHealthInt = 4;
    /// <summary>
    /// Min and max are separate fields, and no copy step checks that min stays at or below max.
    /// With the defaults, each pair is 0.5 and 1.0.
    /// </summary>
    public float strafeLargeTurretEasyMinGunSpeedFloat = 0.5f;
    public float strafeLargeTurretEasyMaxGunSpeedFloat = 1.0f;
    public float strafeLargeTurretMedMinGunSpeedFloat = 0.5f;
    public float strafeLargeTurretMedMaxGunSpeedFloat = 1.0f;
    /// <summary>
    /// The "Had" spelling is part of the field name and must stay as written to keep matching
    /// GameSettings and the loader.
    /// </summary>
    public float strafeLargeTurretHadMinGunSpeedFloat = 0.5f;
    public float strafeLargeTurretHardMaxGunSpeedFloat = 1.0f;
    public int strafeSmallTurretEasyHealthInt = 4;
    public int strafeSmallTurretMedHealthInt = 4;
    public int strafeSmallTurretHardHealthInt = 4;
    public float strafeSmallTurretEasyMinGunSpeedFloat = 0.5f;
    public float strafeSmallTurretEasyMaxGunSpeedFloat = 1.0f;
    public float strafeSmallTurretMedMinGunSpeedFloat = 0.5f;
    public float strafeSmallTurretMedMaxGunSpeedFloat = 1.0f;
    public float strafeSmallTurretHadMinGunSpeedFloat = 0.5f;
    public float strafeSmallTurretHardMaxGunSpeedFloat = 1.0f;
    public int strafeSoldierEasyHealthInt = 4;
    public int strafeSoldierMedHealthInt = 4;
    public int strafeSoldierHardHealthInt = 4;
    /// <summary>
    /// These form another unchecked min/max pair, with defaults of 2.5 and 3.5.
    /// </summary>
    public float strafeCrouchSoldierMinShootTimeFloat = 2.5f;
    public float strafeCrouchSoldierMaxShootTimeFloat = 3.5f;
    public float strafeMovingSoldierMovementSpeedFloat = 3.5f;
    public float strafeMovingSoldierTurnSpeedFloat = 3.5f;
    /// <summary>
    /// The train health defaults rise 15, 20, 25 across the difficulties, while the vehicle and
    /// prop triples below default to 3, 4, 5.
    /// </summary>
    public int strafeTrainEasyHealthInt = 15;
    public int strafeTrainMedHealthInt = 20;
    public int strafeTrainHardHealthInt = 25;
    public int strafeWaggonEasyHealthInt = 3;
    public int strafeWaggonMedHealthInt = 4;
    public int strafeWaggonHardHealthInt = 5;
    public int strafeTurretFlatbedEasyHealthInt = 3;
    public int strafeTurretFlatbedMedHealthInt = 4;
    public int strafeTurretFlatbedHardHealthInt = 5;
    /// <summary>
    /// The Easy field is spelled "Faltbed" while its Med and Hard siblings use "Flatbed". Each
    /// spelling has to stay paired with the same spelling in the loader.
    /// </summary>
    public int strafeFaltbedEasyHealthInt = 3;
    public int strafeFlatbedMedHealthInt = 4;
    public int strafeFlatbedHardHealthInt = 5;
    public int strafeCarrageEasyHealthInt = 3;
    public int strafeCarrageMedHealthInt = 4;
    public int strafeCarrageHardHealthInt = 5;
    public int strafeHiddenGunTruckEasyHealthInt = 3;
    public int strafeHiddenGunTruckMedHealthInt = 4;
    public int strafeHiddenGunTruckHardHealthInt = 5;
    public int strafeMedicTruckEasyHealthInt = 3;
    public int strafeMedicTruckMedHealthInt = 4;
    public int strafeMedicTruckHardHealthInt = 5;
    public int strafeTruckEasyHealthInt = 3;
    public int strafeTruckMedHealthInt = 4;
    public int strafeTruckHardHealthInt = 5;
    public int strafeOilTruckEasyHealthInt = 3;
    public int strafeOilTruckMedHealthInt = 4;
    public int strafeOilTruckHardHealthInt = 5;
    public int strafeGunTruckEasyHealthInt = 3;
    public int strafeGunTruckMedHealthInt = 4;
    public int strafeGunTruckHardHealthInt = 5;
    public int strafeSuppliesTruckEasyHealthInt = 3;
    public int strafeSuppliesTruckMedHealthInt = 4;
    public int strafeSuppliesTruckHardHealthInt = 5;
    public int strafeTroopTruckEasyHealthInt = 3;
    public int strafeTroopTruckMedHealthInt = 4;
    public int strafeTroopTruckHardHealthInt = 5;
    /// <summary>
    /// Barrels, boxes and tents reuse the 3, 4, 5 pattern; each value is an independent int with no
    /// ordering enforced between difficulties.
    /// </summary>
    public int strafeBarrelEasyHealthInt = 3;
    public int strafeBarrelMedHealthInt = 4;
    public int strafeBarrelHardHealthInt = 5;
    public int strafeBoxesEasyHealthInt = 3;
    public int strafeBoxesMedHealthInt = 4;
    public int strafeBoxesHardHealthInt = 5;
    public int strafeTentEasyHealthInt = 3;
    public int strafeTentMedHealthInt = 4;
    public int strafeTentHardHealthInt = 5;
}
