/*
 * Posts tutorial hints for two levels through the shared message globals. Update compares
 * GlobalVariables.GameStat with StateBefore. When the stage has risen past the last one hinted, it
 * writes that stage's message in the current language and raises NewMessage for a viewer to pick
 * up. Stages 0 to 4 each have one hint per level, chosen by Level. Start resets both the tracker
 * and GameStat, and Tipp rewinds the tracker so the current hint is posted again.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialHints : MonoBehaviour
{
    /// <summary>
    /// StateBefore is the last GameStat whose hint was posted; -1 means none yet. Hints fire only
    /// when GameStat is above it, so a GameStat that falls back stays silent until Tipp is called.
    /// </summary>
    public int StateBefore;
    /// <summary>
    /// Selects the hint set; values other than 1 and 2 post nothing.
    /// </summary>
    public int Level;
    
    public TutorialHints() {
        StateBefore = -1;
    }

    public virtual void Start() {
        // Reset again in Start because an Inspector-serialised value would replace the
        // constructor's -1; -1 makes the GameStat 0 hint fire on the first frame. GameStat is
        // static, so each level, and each restart, begins again from step 0.
        StateBefore = -1;
        GlobalVariables.GameStat = 0;
    }

    public virtual void Update() {
        if(Level == 1) {
            // GameStat holds one value, so at most one of these blocks matches per frame. If
            // GameStat jumps from 0 to 2, the step 1 hint is skipped and only step 2 is posted.
            if(GlobalVariables.GameStat == 0 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                // StateBefore moves forward before the language check, so with a Language other
                // than 0 or 1 the step is marked done without any message.
                if(GlobalVariables.Language == 1) {
                    // Both globals are written in the same call, so a reader in another Update
                    // always sees them together.
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Lege den Schalter um!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Move the lever!";
                }
            }
            // This class never raises GameStat; it only reacts to the current value.
            if(GlobalVariables.GameStat == 1 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Geh zu Tür 1 und sammle den USBStick auf!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Go to door 1 and collect the USBStick!";
                }
            }
            // In level 1, stage 2 is reached when Item collects an item whose Level is 1.
            if(GlobalVariables.GameStat == 2 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Geh mit dem USBStick zum Computer!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Go to the computer with the USBStick!";
                }
            }
            if(GlobalVariables.GameStat == 3 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Geh zur letzten Tür (Tür 2)!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Go to the last door (door 2)!";
                }
            }
            if(GlobalVariables.GameStat == 4 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Geh durch die Tür!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Go trough the door!";
                }
            }
        }
        if(Level == 2) {
            // Level 2 uses the same five stages and the same StateBefore tracking; only the texts
            // differ.
            if(GlobalVariables.GameStat == 0 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Geh zu dem Laptop! (->)";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Go to the laptop! (->)";
                }
            }
            if(GlobalVariables.GameStat == 1 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Merk dir den Code und geh zur Tür des Gebäudes!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Realize the code and go to the door of the building!";
                }
            }
            if(GlobalVariables.GameStat == 2 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Drück auf das TextFeld um den Code einzugeben!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Touch the textfield to enter the code!";
                }
            }
            if(GlobalVariables.GameStat == 3 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Lege den Schalter um!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Move the lever!";
                }
            }
            // Stage 4 is the last one, so GameStat values above 4 post no hint in either level.
            if(GlobalVariables.GameStat == 4 && StateBefore < GlobalVariables.GameStat) {
                StateBefore = GlobalVariables.GameStat;
                if(GlobalVariables.Language == 1) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Geh durch die letzte Tür!";
                }
                else if(GlobalVariables.Language == 0) {
                    GlobalVariables.NewMessage = true;
                    GlobalVariables.Message = "Go trough the last door!";
                }
            }
        }
    }

    /// <summary>
    /// Shows the current step's hint again: Update posts it once more on the next frame.
    /// </summary>
    public virtual void Tipp() {
        // This works for any stage from 0 to 4, since each is above -1; GameStat itself is left
        // unchanged.
        StateBefore = -1;
    }
}
