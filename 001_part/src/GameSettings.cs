/*
 * Holds one global copy of the strafing levels' tuning numbers as public static fields, so any
 * script reads or writes the same value without needing an object reference. Most values come in
 * easy, medium and hard sets. The initializers below stay in force until something writes over
 * them. Nothing here resets a field, so the last value written lasts for the rest of the run.
 */
using UnityEngine;

/// <summary>
/// The game's tuning values as statics, read by the strafing scripts. GameSettingsLoader copies
/// them from and to GameSettingsHolder, so names, types and defaults match the holder's fields.
/// </summary>
public class GameSettings
{
    /// <summary>
    /// True once GameSettingsLoader has applied a settings file.
    /// </summary>
    public static bool settingsLoaded = false;

    /// <summary>
    /// All four player-health values start at 0 and keep that value until something writes them.
    /// </summary>
    public static int strafeEasyHealthInt = 0;
    public static int strafeMedHealthInt = 0;
    public static int strafeHardHealthInt = 0;
    public static int strafeMaxExtraSkillHealthInt = 0;
    /// <summary>
    /// The three speed caps start equal at 0.15. The skill extra is a separate field, so a cap plus
    /// the full 0.05 extra gives 0.20 wherever the two are summed.
    /// </summary>
    public static float strafeEasySpeedCapFloat = 0.15f;
    public static float strafeMedSpeedCapFloat = 0.15f;
    public static float strafeHardSpeedCapFloat = 0.15f;
    public static float strafeMaxExtraSpeedFromSkillFloat = 0.05f;
    /// <summary>
    /// Acceleration and scroll speed have a single value that is shared by every difficulty.
    /// </summary>
    public static float strafeAccelerationFloat = 6.1f;
    public static float strafeGameScrollSpeedFloat = 0.065f;
    /// <summary>
    /// Gun damage starts at 1 on every difficulty.
    /// </summary>
    public static int strafeGunDamageAmmountEasyInt = 1;
    public static int strafeGunDamageAmmountMedInt = 1;
    public static int strafeGunDamageAmmountHardInt = 1;
    public static float strafeGunSpreadEasyFloat = 0.5f;
    public static float strafeGunSpreadMedFloat = 0.5f;
    public static float strafeGunSpreadHardFloat = 0.5f;
    /// <summary>
    /// This value is negative, so adding the whole of it to the default 0.5 spread gives 0.05.
    /// </summary>
    public static float strafeGunSpreadSkillImprovementFloat = -0.45f;
    public static float strafeGunFireSpeedEasyFloat = 0.15f;
    public static float strafeGunFireSpeedMedFloat = 0.15f;
    public static float strafeGunFireSpeedHardFloat = 0.15f;
    /// <summary>
    /// This value is also negative: the default 0.15 fire speed plus -0.05 gives 0.10.
    /// </summary>
    public static float strafeGunFireSpeedSkillImprovementFloat = -0.05f;
    /// <summary>
    /// The splash radius is a single value that is shared by every difficulty.
    /// </summary>
    public static float strafeGunSoldierSplashRadiusFloat = 2.5f;
    public static int strafeLargeTurretEasyHealthInt = 4;
    public static int strafeLargeTurretMedHealthInt = 4;
    public static int strafeLargeTurretHardHealthInt = 4;
    /// <summary>
    /// Each difficulty has a minimum and maximum gun speed, 0.5 and 1.0 by default. The hard
    /// minimum is the field named strafeLargeTurretHadMinGunSpeedFloat.
    /// </summary>
    public static float strafeLargeTurretEasyMinGunSpeedFloat = 0.5f;
    public static float strafeLargeTurretEasyMaxGunSpeedFloat = 1.0f;
    public static float strafeLargeTurretMedMinGunSpeedFloat = 0.5f;
    public static float strafeLargeTurretMedMaxGunSpeedFloat = 1.0f;
    public static float strafeLargeTurretHadMinGunSpeedFloat = 0.5f;
    public static float strafeLargeTurretHardMaxGunSpeedFloat = 1.0f;
    public static int strafeSmallTurretEasyHealthInt = 4;
    public static int strafeSmallTurretMedHealthInt = 4;
    public static int strafeSmallTurretHardHealthInt = 4;
    /// <summary>
    /// These pairs follow the large turret's layout and defaults. The hard minimum is the field
    /// named strafeSmallTurretHadMinGunSpeedFloat.
    /// </summary>
    public static float strafeSmallTurretEasyMinGunSpeedFloat = 0.5f;
    public static float strafeSmallTurretEasyMaxGunSpeedFloat = 1.0f;
    public static float strafeSmallTurretMedMinGunSpeedFloat = 0.5f;
    public static float strafeSmallTurretMedMaxGunSpeedFloat = 1.0f;
    public static float strafeSmallTurretHadMinGunSpeedFloat = 0.5f;
    public static float strafeSmallTurretHardMaxGunSpeedFloat = 1.0f;
    public static int strafeSoldierEasyHealthInt = 4;
    public static int strafeSoldierMedHealthInt = 4;
    public static int strafeSoldierHardHealthInt = 4;
    /// <summary>
    /// The crouching soldier's shoot-time bounds default to 2.5 and 3.5, with the minimum below the
    /// maximum.
    /// </summary>
    public static float strafeCrouchSoldierMinShootTimeFloat = 2.5f;
    public static float strafeCrouchSoldierMaxShootTimeFloat = 3.5f;
    /// <summary>
    /// Movement and turn speed share the same default of 3.5, and neither is split by difficulty.
    /// </summary>
    public static float strafeMovingSoldierMovementSpeedFloat = 3.5f;
    public static float strafeMovingSoldierTurnSpeedFloat = 3.5f;
    /// <summary>
    /// Train health is the one set that rises in steps of five: 15, 20 and 25.
    /// </summary>
    public static int strafeTrainEasyHealthInt = 15;
    public static int strafeTrainMedHealthInt = 20;
    public static int strafeTrainHardHealthInt = 25;
    /// <summary>
    /// Every vehicle and prop health set from here to the end of the class runs 3, 4 and 5 for
    /// easy, medium and hard.
    /// </summary>
    public static int strafeWaggonEasyHealthInt = 3;
    public static int strafeWaggonMedHealthInt = 4;
    public static int strafeWaggonHardHealthInt = 5;
    public static int strafeTurretFlatbedEasyHealthInt = 3;
    public static int strafeTurretFlatbedMedHealthInt = 4;
    public static int strafeTurretFlatbedHardHealthInt = 5;
    /// <summary>
    /// The easy field of this set is spelled strafeFaltbedEasyHealthInt, while the medium and hard
    /// fields spell Flatbed.
    /// </summary>
    public static int strafeFaltbedEasyHealthInt = 3;
    public static int strafeFlatbedMedHealthInt = 4;
    public static int strafeFlatbedHardHealthInt = 5;
    public static int strafeCarrageEasyHealthInt = 3;
    public static int strafeCarrageMedHealthInt = 4;
    public static int strafeCarrageHardHealthInt = 5;
    public static int strafeHiddenGunTruckEasyHealthInt = 3;
    public static int strafeHiddenGunTruckMedHealthInt = 4;
    public static int strafeHiddenGunTruckHardHealthInt = 5;
    public static int strafeMedicTruckEasyHealthInt = 3;
    public static int strafeMedicTruckMedHealthInt = 4;
    public static int strafeMedicTruckHardHealthInt = 5;
    public static int strafeTruckEasyHealthInt = 3;
    public static int strafeTruckMedHealthInt = 4;
    public static int strafeTruckHardHealthInt = 5;
    public static int strafeOilTruckEasyHealthInt = 3;
    public static int strafeOilTruckMedHealthInt = 4;
    public static int strafeOilTruckHardHealthInt = 5;
    public static int strafeGunTruckEasyHealthInt = 3;
    public static int strafeGunTruckMedHealthInt = 4;
    public static int strafeGunTruckHardHealthInt = 5;
    public static int strafeSuppliesTruckEasyHealthInt = 3;
    public static int strafeSuppliesTruckMedHealthInt = 4;
    public static int strafeSuppliesTruckHardHealthInt = 5;
    public static int strafeTroopTruckEasyHealthInt = 3;
    public static int strafeTroopTruckMedHealthInt = 4;
    public static int strafeTroopTruckHardHealthInt = 5;
    public static int strafeBarrelEasyHealthInt = 3;
    public static int strafeBarrelMedHealthInt = 4;
    public static int strafeBarrelHardHealthInt = 5;
    public static int strafeBoxesEasyHealthInt = 3;
    public static int strafeBoxesMedHealthInt = 4;
    public static int strafeBoxesHardHealthInt = 5;
    public static int strafeTentEasyHealthInt = 3;
    public static int strafeTentMedHealthInt = 4;
    public static int strafeTentHardHealthInt = 5;
}
