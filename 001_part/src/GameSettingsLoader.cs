/*
 * Moves tuning values between a file in the process working directory and the static GameSettings,
 * using GameSettingsHolder as the go-between. Start clears GameSettings.settingsLoaded and then
 * imports. If the file exists and deserializes to a non-null holder, every listed field is copied
 * into GameSettings and the flag becomes true. Setting exportSettings to true makes the next
 * Update snapshot GameSettings into a new holder and write it to the same path, but only if that
 * file already exists. The shared flag is the only signal other code gets about whether file
 * values are in effect.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Start and Update only run while this component sits on an active GameObject with the component
/// enabled, so neither import nor export happens otherwise.
/// </summary>
public class GameSettingsLoader : MonoBehaviour
{
    /// <summary>
    /// A one-shot trigger that can be flipped from the Inspector or from other code. Update clears
    /// it after one export, so each further write needs it set to true again.
    /// </summary>
    public bool exportSettings = false;
    /// <summary>
    /// Relative to Directory.GetCurrentDirectory(), the process working directory, not to any Unity
    /// data folder. The file is therefore looked up wherever the process was started from. The same
    /// path serves both import and export.
    /// </summary>
    public string filePath = "settings.xml";

    /// <summary>
    /// Runs once for this component, before its first Update.
    /// </summary>
    void Start()
    {
        // Clearing the flag first matters because ImportSettings leaves it alone when the file
        // exists but deserialization returns null. Without this line, a stale true from a previous
        // scene or session could survive in the static field.
        GameSettings.settingsLoaded = false;

        // Unity does not order Start calls across different components unless a script execution
        // order is set. Another script reading GameSettings in its own Start may therefore see
        // either the old values or the imported ones.
        ImportSettings();
    }

    /// <summary>
    /// Polled every frame. The check costs only a bool test until exportSettings is raised.
    /// </summary>
    void Update()
    {
        // At most one export happens per frame, and the write runs on the main thread inside
        // Update.
        if (exportSettings)
        {
            ExportSettings();
            // Resetting after the call keeps the file from being rewritten on every following
            // frame. If ExportSettings throws, this line is skipped and the export is retried on
            // the next frame.
            exportSettings = false;
        }
    }

    /// <summary>
    /// This overload goes from file to game: it copies each field of the given holder into the
    /// GameSettings static member of the same name. There is no clamping, no validation and no
    /// comparison with current values. For example, a holder with strafeTrainEasyHealthInt 15 sets
    /// GameSettings.strafeTrainEasyHealthInt to 15. The caller must pass a non-null holder, because
    /// the first member access would otherwise throw.
    /// </summary>
    void FillSettingsHolder(GameSettingsHolder h)
    {
        // The flag is set before the copies. The assignments that follow are plain field writes,
        // so once this runs, the whole block completes.
        GameSettings.settingsLoaded = true;

        // The player's per-difficulty health, skill extra, speed caps, acceleration and scroll
        // speed are copied as a group.
        GameSettings.strafeEasyHealthInt = h.strafeEasyHealthInt;
        GameSettings.strafeMedHealthInt = h.strafeMedHealthInt;
        GameSettings.strafeHardHealthInt = h.strafeHardHealthInt;
        GameSettings.strafeMaxExtraSkillHealthInt = h.strafeMaxExtraSkillHealthInt;
        GameSettings.strafeEasySpeedCapFloat = h.strafeEasySpeedCapFloat;
        GameSettings.strafeMedSpeedCapFloat = h.strafeMedSpeedCapFloat;
        GameSettings.strafeHardSpeedCapFloat = h.strafeHardSpeedCapFloat;
        GameSettings.strafeMaxExtraSpeedFromSkillFloat = h.strafeMaxExtraSpeedFromSkillFloat;
        GameSettings.strafeAccelerationFloat = h.strafeAccelerationFloat;
        GameSettings.strafeGameScrollSpeedFloat = h.strafeGameScrollSpeedFloat;

        // Gun values, including the two negative skill improvements, are copied with their signs
        // unchanged.
        GameSettings.strafeGunDamageAmmountEasyInt = h.strafeGunDamageAmmountEasyInt;
        GameSettings.strafeGunDamageAmmountMedInt = h.strafeGunDamageAmmountMedInt;
        GameSettings.strafeGunDamageAmmountHardInt = h.strafeGunDamageAmmountHardInt;
        GameSettings.strafeGunSpreadEasyFloat = h.strafeGunSpreadEasyFloat;
        GameSettings.strafeGunSpreadMedFloat = h.strafeGunSpreadMedFloat;
        GameSettings.strafeGunSpreadHardFloat = h.strafeGunSpreadHardFloat;
        GameSettings.strafeGunSpreadSkillImprovementFloat = h.strafeGunSpreadSkillImprovementFloat;
        GameSettings.strafeGunFireSpeedEasyFloat = h.strafeGunFireSpeedEasyFloat;
        GameSettings.strafeGunFireSpeedMedFloat = h.strafeGunFireSpeedMedFloat;
        GameSettings.strafeGunFireSpeedHardFloat = h.strafeGunFireSpeedHardFloat;
        GameSettings.strafeGunFireSpeedSkillImprovementFloat = h.strafeGunFireSpeedSkillImprovementFloat;
        GameSettings.strafeGunSoldierSplashRadiusFloat = h.strafeGunSoldierSplashRadiusFloat;
        
        // Each min/max gun speed pair is copied as two independent fields, so whatever order the
        // file gives is what GameSettings gets.
        GameSettings.strafeLargeTurretEasyHealthInt = h.strafeLargeTurretEasyHealthInt;
        GameSettings.strafeLargeTurretMedHealthInt = h.strafeLargeTurretMedHealthInt;
        GameSettings.strafeLargeTurretHardHealthInt = h.strafeLargeTurretHardHealthInt;
        GameSettings.strafeLargeTurretEasyMinGunSpeedFloat = h.strafeLargeTurretEasyMinGunSpeedFloat;
        GameSettings.strafeLargeTurretEasyMaxGunSpeedFloat = h.strafeLargeTurretEasyMaxGunSpeedFloat;
        GameSettings.strafeLargeTurretMedMinGunSpeedFloat = h.strafeLargeTurretMedMinGunSpeedFloat;
        GameSettings.strafeLargeTurretMedMaxGunSpeedFloat = h.strafeLargeTurretMedMaxGunSpeedFloat;
        // The "Had" spelling appears on both sides of the assignment, and the Hard min value
        // depends on it.
        GameSettings.strafeLargeTurretHadMinGunSpeedFloat = h.strafeLargeTurretHadMinGunSpeedFloat;
        GameSettings.strafeLargeTurretHardMaxGunSpeedFloat = h.strafeLargeTurretHardMaxGunSpeedFloat;
        
        GameSettings.strafeSmallTurretEasyHealthInt = h.strafeSmallTurretEasyHealthInt;
        GameSettings.strafeSmallTurretMedHealthInt = h.strafeSmallTurretMedHealthInt;
        GameSettings.strafeSmallTurretHardHealthInt = h.strafeSmallTurretHardHealthInt;
        GameSettings.strafeSmallTurretEasyMinGunSpeedFloat = h.strafeSmallTurretEasyMinGunSpeedFloat;
        GameSettings.strafeSmallTurretEasyMaxGunSpeedFloat = h.strafeSmallTurretEasyMaxGunSpeedFloat;
        GameSettings.strafeSmallTurretMedMinGunSpeedFloat = h.strafeSmallTurretMedMinGunSpeedFloat;
        GameSettings.strafeSmallTurretMedMaxGunSpeedFloat = h.strafeSmallTurretMedMaxGunSpeedFloat;
        GameSettings.strafeSmallTurretHadMinGunSpeedFloat = h.strafeSmallTurretHadMinGunSpeedFloat;
        GameSettings.strafeSmallTurretHardMaxGunSpeedFloat = h.strafeSmallTurretHardMaxGunSpeedFloat;

        // Soldier health and the crouch shoot-time pair, followed by the moving soldier's movement
        // and turn speeds.
        GameSettings.strafeSoldierEasyHealthInt = h.strafeSoldierEasyHealthInt;
        GameSettings.strafeSoldierMedHealthInt = h.strafeSoldierMedHealthInt;
        GameSettings.strafeSoldierHardHealthInt = h.strafeSoldierHardHealthInt;
        GameSettings.strafeCrouchSoldierMinShootTimeFloat = h.strafeCrouchSoldierMinShootTimeFloat;
        GameSettings.strafeCrouchSoldierMaxShootTimeFloat = h.strafeCrouchSoldierMaxShootTimeFloat;
        GameSettings.strafeMovingSoldierMovementSpeedFloat = h.strafeMovingSoldierMovementSpeedFloat;
        GameSettings.strafeMovingSoldierTurnSpeedFloat = h.strafeMovingSoldierTurnSpeedFloat;

        GameSettings.strafeTrainEasyHealthInt = h.strafeTrainEasyHealthInt;
        GameSettings.strafeTrainMedHealthInt = h.strafeTrainMedHealthInt;
        GameSettings.strafeTrainHardHealthInt = h.strafeTrainHardHealthInt;
        
        GameSettings.strafeWaggonEasyHealthInt = h.strafeWaggonEasyHealthInt;
        GameSettings.strafeWaggonMedHealthInt = h.strafeWaggonMedHealthInt;
        GameSettings.strafeWaggonHardHealthInt = h.strafeWaggonHardHealthInt;
        
        GameSettings.strafeTurretFlatbedEasyHealthInt = h.strafeTurretFlatbedEasyHealthInt;
        GameSettings.strafeTurretFlatbedMedHealthInt = h.strafeTurretFlatbedMedHealthInt;
        GameSettings.strafeTurretFlatbedHardHealthInt = h.strafeTurretFlatbedHardHealthInt;

        // The "Faltbed" spelling on both sides keeps the Easy value connected, while Med and Hard
        // use "Flatbed".
        GameSettings.strafeFaltbedEasyHealthInt = h.strafeFaltbedEasyHealthInt;
        GameSettings.strafeFlatbedMedHealthInt = h.strafeFlatbedMedHealthInt;
        GameSettings.strafeFlatbedHardHealthInt = h.strafeFlatbedHardHealthInt;

        GameSettings.strafeCarrageEasyHealthInt = h.strafeCarrageEasyHealthInt;
        GameSettings.strafeCarrageMedHealthInt = h.strafeCarrageMedHealthInt;
        GameSettings.strafeCarrageHardHealthInt = h.strafeCarrageHardHealthInt;

        GameSettings.strafeHiddenGunTruckEasyHealthInt = h.strafeHiddenGunTruckEasyHealthInt;
        GameSettings.strafeHiddenGunTruckMedHealthInt = h.strafeHiddenGunTruckMedHealthInt;
        GameSettings.strafeHiddenGunTruckHardHealthInt = h.strafeHiddenGunTruckHardHealthInt;
        
        GameSettings.strafeMedicTruckEasyHealthInt = h.strafeMedicTruckEasyHealthInt;
        GameSettings.strafeMedicTruckMedHealthInt = h.strafeMedicTruckMedHealthInt;
        GameSettings.strafeMedicTruckHardHealthInt = h.strafeMedicTruckHardHealthInt;

        GameSettings.strafeTruckEasyHealthInt = h.strafeTruckEasyHealthInt;
        GameSettings.strafeTruckMedHealthInt = h.strafeTruckMedHealthInt;
        GameSettings.strafeTruckHardHealthInt = h.strafeTruckHardHealthInt;
        
        GameSettings.strafeOilTruckEasyHealthInt = h.strafeOilTruckEasyHealthInt;
        GameSettings.strafeOilTruckMedHealthInt = h.strafeOilTruckMedHealthInt;
        GameSettings.strafeOilTruckHardHealthInt = h.strafeOilTruckHardHealthInt;

        GameSettings.strafeGunTruckEasyHealthInt = h.strafeGunTruckEasyHealthInt;
        GameSettings.strafeGunTruckMedHealthInt = h.strafeGunTruckMedHealthInt;
        GameSettings.strafeGunTruckHardHealthInt = h.strafeGunTruckHardHealthInt;
        
        GameSettings.strafeSuppliesTruckEasyHealthInt = h.strafeSuppliesTruckEasyHealthInt;
        GameSettings.strafeSuppliesTruckMedHealthInt = h.strafeSuppliesTruckMedHealthInt;
        GameSettings.strafeSuppliesTruckHardHealthInt = h.strafeSuppliesTruckHardHealthInt;
        
        GameSettings.strafeTroopTruckEasyHealthInt = h.strafeTroopTruckEasyHealthInt;
        GameSettings.strafeTroopTruckMedHealthInt = h.strafeTroopTruckMedHealthInt;
        GameSettings.strafeTroopTruckHardHealthInt = h.strafeTroopTruckHardHealthInt;

        // The last groups follow the same one-to-one Easy/Med/Hard pattern as the trucks above.
        GameSettings.strafeBarrelEasyHealthInt = h.strafeBarrelEasyHealthInt;
        GameSettings.strafeBarrelMedHealthInt = h.strafeBarrelMedHealthInt;
        GameSettings.strafeBarrelHardHealthInt = h.strafeBarrelHardHealthInt;

        GameSettings.strafeBoxesEasyHealthInt = h.strafeBoxesEasyHealthInt;
        GameSettings.strafeBoxesMedHealthInt = h.strafeBoxesMedHealthInt;
        GameSettings.strafeBoxesHardHealthInt = h.strafeBoxesHardHealthInt;

        GameSettings.strafeTentEasyHealthInt = h.strafeTentEasyHealthInt;
        GameSettings.strafeTentMedHealthInt = h.strafeTentMedHealthInt;
        GameSettings.strafeTentHardHealthInt = h.strafeTentHardHealthInt;

    }

    /// <summary>
    /// This parameterless overload goes from game to file: it reads the current GameSettings
    /// statics into a new holder. As a result, an export writes the values in use at that moment,
    /// not the holder's field initializers.
    /// </summary>
    GameSettingsHolder FillSettingsHolder()
    {
        // A field added to GameSettingsHolder but missing from this initializer is exported with
        // its initializer default. A field missing from the other overload is never applied on
        // import. New fields need both places.
        GameSettingsHolder holder = new GameSettingsHolder
        {
            strafeEasyHealthInt = GameSettings.strafeEasyHealthInt,
            strafeMedHealthInt = GameSettings.strafeMedHealthInt,
            strafeHardHealthInt = GameSettings.strafeHardHealthInt,
            strafeMaxExtraSkillHealthInt = GameSettings.strafeMaxExtraSkillHealthInt,
            strafeEasySpeedCapFloat = GameSettings.strafeEasySpeedCapFloat,
            strafeMedSpeedCapFloat = GameSettings.strafeMedSpeedCapFloat,
            strafeHardSpeedCapFloat = GameSettings.strafeHardSpeedCapFloat,
            strafeMaxExtraSpeedFromSkillFloat = GameSettings.strafeMaxExtraSpeedFromSkillFloat,
            strafeAccelerationFloat = GameSettings.strafeAccelerationFloat,
            strafeGameScrollSpeedFloat = GameSettings.strafeGameScrollSpeedFloat,
        
            strafeGunDamageAmmountEasyInt = GameSettings.strafeGunDamageAmmountEasyInt,
            strafeGunDamageAmmountMedInt = GameSettings.strafeGunDamageAmmountMedInt,
            strafeGunDamageAmmountHardInt = GameSettings.strafeGunDamageAmmountHardInt,
            strafeGunSpreadEasyFloat = GameSettings.strafeGunSpreadEasyFloat,
            strafeGunSpreadMedFloat = GameSettings.strafeGunSpreadMedFloat,
            strafeGunSpreadHardFloat = GameSettings.strafeGunSpreadHardFloat,
            strafeGunSpreadSkillImprovementFloat = GameSettings.strafeGunSpreadSkillImprovementFloat,
            strafeGunFireSpeedEasyFloat = GameSettings.strafeGunFireSpeedEasyFloat,
            strafeGunFireSpeedMedFloat = GameSettings.strafeGunFireSpeedMedFloat,
            strafeGunFireSpeedHardFloat = GameSettings.strafeGunFireSpeedHardFloat,
            strafeGunFireSpeedSkillImprovementFloat = GameSettings.strafeGunFireSpeedSkillImprovementFloat,
            strafeGunSoldierSplashRadiusFloat = GameSettings.strafeGunSoldierSplashRadiusFloat,
            
            strafeLargeTurretEasyHealthInt = GameSettings.strafeLargeTurretEasyHealthInt,
            strafeLargeTurretMedHealthInt = GameSettings.strafeLargeTurretMedHealthInt,
            strafeLargeTurretHardHealthInt = GameSettings.strafeLargeTurretHardHealthInt,
            strafeLargeTurretEasyMinGunSpeedFloat = GameSettings.strafeLargeTurretEasyMinGunSpeedFloat,
            strafeLargeTurretEasyMaxGunSpeedFloat = GameSettings.strafeLargeTurretEasyMaxGunSpeedFloat,
            strafeLargeTurretMedMinGunSpeedFloat = GameSettings.strafeLargeTurretMedMinGunSpeedFloat,
            strafeLargeTurretMedMaxGunSpeedFloat = GameSettings.strafeLargeTurretMedMaxGunSpeedFloat,
            strafeLargeTurretHadMinGunSpeedFloat = GameSettings.strafeLargeTurretHadMinGunSpeedFloat,
            strafeLargeTurretHardMaxGunSpeedFloat = GameSettings.strafeLargeTurretHardMaxGunSpeedFloat,
            
            strafeSmallTurretEasyHealthInt = GameSettings.strafeSmallTurretEasyHealthInt,
            strafeSmallTurretMedHealthInt = GameSettings.strafeSmallTurretMedHealthInt,
            strafeSmallTurretHardHealthInt = GameSettings.strafeSmallTurretHardHealthInt,
            strafeSmallTurretEasyMinGunSpeedFloat = GameSettings.strafeSmallTurretEasyMinGunSpeedFloat,
            strafeSmallTurretEasyMaxGunSpeedFloat = GameSettings.strafeSmallTurretEasyMaxGunSpeedFloat,
            strafeSmallTurretMedMinGunSpeedFloat = GameSettings.strafeSmallTurretMedMinGunSpeedFloat,
            strafeSmallTurretMedMaxGunSpeedFloat = GameSettings.strafeSmallTurretMedMaxGunSpeedFloat,
            strafeSmallTurretHadMinGunSpeedFloat = GameSettings.strafeSmallTurretHadMinGunSpeedFloat,
            strafeSmallTurretHardMaxGunSpeedFloat = GameSettings.strafeSmallTurretHardMaxGunSpeedFloat,

            strafeSoldierEasyHealthInt = GameSettings.strafeSoldierEasyHealthInt,
            strafeSoldierMedHealthInt = GameSettings.strafeSoldierMedHealthInt,
            strafeSoldierHardHealthInt = GameSettings.strafeSoldierHardHealthInt,
            strafeCrouchSoldierMinShootTimeFloat = GameSettings.strafeCrouchSoldierMinShootTimeFloat,
            strafeCrouchSoldierMaxShootTimeFloat = GameSettings.strafeCrouchSoldierMaxShootTimeFloat,
            strafeMovingSoldierMovementSpeedFloat = GameSettings.strafeMovingSoldierMovementSpeedFloat,
            strafeMovingSoldierTurnSpeedFloat = GameSettings.strafeMovingSoldierTurnSpeedFloat,
            
            strafeTrainEasyHealthInt = GameSettings.strafeTrainEasyHealthInt,
            strafeTrainMedHealthInt = GameSettings.strafeTrainMedHealthInt,
            strafeTrainHardHealthInt = GameSettings.strafeTrainHardHealthInt,
            
            strafeWaggonEasyHealthInt = GameSettings.strafeWaggonEasyHealthInt,
            strafeWaggonMedHealthInt = GameSettings.strafeWaggonMedHealthInt,
            strafeWaggonHardHealthInt = GameSettings.strafeWaggonHardHealthInt,
            
            strafeTurretFlatbedEasyHealthInt = GameSettings.strafeTurretFlatbedEasyHealthInt,
            strafeTurretFlatbedMedHealthInt = GameSettings.strafeTurretFlatbedMedHealthInt,
            strafeTurretFlatbedHardHealthInt = GameSettings.strafeTurretFlatbedHardHealthInt,
            
            strafeFaltbedEasyHealthInt = GameSettings.strafeFaltbedEasyHealthInt,
            strafeFlatbedMedHealthInt = GameSettings.strafeFlatbedMedHealthInt,
            strafeFlatbedHardHealthInt = GameSettings.strafeFlatbedHardHealthInt,
            
            strafeCarrageEasyHealthInt = GameSettings.strafeCarrageEasyHealthInt,
            strafeCarrageMedHealthInt = GameSettings.strafeCarrageMedHealthInt,
            strafeCarrageHardHealthInt = GameSettings.strafeCarrageHardHealthInt,
            
            strafeHiddenGunTruckEasyHealthInt = GameSettings.strafeHiddenGunTruckEasyHealthInt,
            strafeHiddenGunTruckMedHealthInt = GameSettings.strafeHiddenGunTruckMedHealthInt,
            strafeHiddenGunTruckHardHealthInt = GameSettings.strafeHiddenGunTruckHardHealthInt,

            strafeMedicTruckEasyHealthInt = GameSettings.strafeMedicTruckEasyHealthInt,
            strafeMedicTruckMedHealthInt = GameSettings.strafeMedicTruckMedHealthInt,
            strafeMedicTruckHardHealthInt = GameSettings.strafeMedicTruckHardHealthInt,
            
            strafeTruckEasyHealthInt = GameSettings.strafeTruckEasyHealthInt,
            strafeTruckMedHealthInt = GameSettings.strafeTruckMedHealthInt,
            strafeTruckHardHealthInt = GameSettings.strafeTruckHardHealthInt,
            
            strafeOilTruckEasyHealthInt = GameSettings.strafeOilTruckEasyHealthInt,
            strafeOilTruckMedHealthInt = GameSettings.strafeOilTruckMedHealthInt,
            strafeOilTruckHardHealthInt = GameSettings.strafeOilTruckHardHealthInt,

            strafeGunTruckEasyHealthInt = GameSettings.strafeGunTruckEasyHealthInt,
            strafeGunTruckMedHealthInt = GameSettings.strafeGunTruckMedHealthInt,
            strafeGunTruckHardHealthInt = GameSettings.strafeGunTruckHardHealthInt,
            
            strafeSuppliesTruckEasyHealthInt = GameSettings.strafeSuppliesTruckEasyHealthInt,
            strafeSuppliesTruckMedHealthInt = GameSettings.strafeSuppliesTruckMedHealthInt,
            strafeSuppliesTruckHardHealthInt = GameSettings.strafeSuppliesTruckHardHealthInt,
            
            strafeTroopTruckEasyHealthInt = GameSettings.strafeTroopTruckEasyHealthInt,
            strafeTroopTruckMedHealthInt = GameSettings.strafeTroopTruckMedHealthInt,
            strafeTroopTruckHardHealthInt = GameSettings.strafeTroopTruckHardHealthInt,

            strafeBarrelEasyHealthInt = GameSettings.strafeBarrelEasyHealthInt,
            strafeBarrelMedHealthInt = GameSettings.strafeBarrelMedHealthInt,
            strafeBarrelHardHealthInt = GameSettings.strafeBarrelHardHealthInt,

            strafeBoxesEasyHealthInt = GameSettings.strafeBoxesEasyHealthInt,
            strafeBoxesMedHealthInt = GameSettings.strafeBoxesMedHealthInt,
            strafeBoxesHardHealthInt = GameSettings.strafeBoxesHardHealthInt,

            strafeTentEasyHealthInt = GameSettings.strafeTentEasyHealthInt,
            strafeTentMedHealthInt = GameSettings.strafeTentMedHealthInt,
            strafeTentHardHealthInt = GameSettings.strafeTentHardHealthInt,
        };
        // A new holder is built for each export, so no state carries over between exports.
        return holder;
    }

    /// <summary>
    /// Export only overwrites a settings file that already exists and never creates one. When the
    /// file is missing, it writes nothing and clears settingsLoaded instead.
    /// </summary>
    void ExportSettings()
    {
        // Joined with a forward slash, which Windows accepts as well.
        string fullFilePath = System.IO.Directory.GetCurrentDirectory() + "/" + filePath;
        // Logs the resolved path on every export, which helps confirm which working directory was
        // used.
        Debug.Log(fullFilePath);
        // An existing file is the only condition checked before writing. Overwriting it replaces
        // every value it held with the current GameSettings snapshot.
        if(File.Exists(fullFilePath))
        {
            // The snapshot is taken just before the write, so values changed in GameSettings
            // earlier the same frame are included.
            GameSettingsHolder h = FillSettingsHolder();
            // The holder and the absolute path are handed to the Serialization helper, which does
            // the actual write.
            Serialization.Serialize(h, fullFilePath);
        }
        else
        {
            // If the file was deleted after a successful import, this marks settings as not loaded
            // even though GameSettings still holds the imported values.
            GameSettings.settingsLoaded = false;
        }        
    }

    /// <summary>
    /// Builds the same path as ExportSettings, then reads from it. Import and export therefore
    /// always target one file as long as filePath and the working directory stay the same.
    /// </summary>
    void ImportSettings()
    {
        string fullFilePath = System.IO.Directory.GetCurrentDirectory() + "/" + filePath;   
        // Both log lines are written on every import, whether or not the file exists.
        Debug.Log("Loaded settings file path: " + fullFilePath);
        Debug.Log("To stops these settings delete the settings.txt file!");
        if (File.Exists(fullFilePath))
        {
            // The Serialization helper returns a GameSettingsHolder built from the file's
            // contents.
            GameSettingsHolder h = Serialization.Deserialize<GameSettingsHolder>(fullFilePath);
            // A null result leaves GameSettings untouched, keeping whatever values its statics
            // already held. The flag is also left as it was, which is false when called from
            // Start.
            if (h != null)
            {
                // Only this call sets settingsLoaded to true, so the flag is true exactly when a
                // non-null holder was copied in.
                FillSettingsHolder(h);
            }            
        }
        else
        {
            // A missing file always ends with the flag false, whatever it held before this call.
            GameSettings.settingsLoaded = false;
        }
    }

}
