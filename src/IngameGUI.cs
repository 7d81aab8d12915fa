/*
 * Drives an in-game Unity HUD for two levels. Start sizes GUITextures and sets button rectangles
 * for a large or small screen layout, with extra pieces for levels 1 and 2. OnGUI draws the
 * action, hint, switch, fingerprint and drop-down menu buttons. Update runs the level 2 hack
 * sequence and shows or hides the switch button by the player's distance to the switch object. The
 * two pass state through Hacked and HackingState: the switch button sets Hacked to 1, Update steps
 * HackingState to 3, the fingerprint pad in OnGUI sets Hacked to 2, and Update then finishes with
 * Hacked at 3.
 */
using System;
using UnityEngine;

[Serializable]
public class IngameGUI : MonoBehaviour
{
    public Transform Player;
    public GUITexture Cable1;
    public GUITexture Cable2;
    public GUITexture Cable3;
    public GUITexture DoorBackground;
    public GUITexture SwitchPanel;
    public GUITexture Platine;
    public GUISkin Skin1;
    /// <summary>
    /// Font size applied to Skin1's button style only while the drop-down button is drawn;
    /// Skin1FontSize holds the size to restore afterwards.
    /// </summary>
    public int DropDownButtonFontSize;
    public int Skin1FontSize;
    public GUISkin Skin2;
    public GUITexture RightTouchPad;
    public GUITexture LeftTouchPad;
    /// <summary>
    /// Button rectangles are kept as Vector4, with x and y as the top-left GUI pixel position and z
    /// and w as width and height; OnGUI turns them into a Rect.
    /// </summary>
    public Vector4 TippButton;
    public TutorialHints GiveTipp;
    public Vector4 ActionButton;
    public Texture ActionButtonTex;
    public Action DoAction;
    public Vector4 SchalterButton;
    /// <summary>
    /// Once true, the switch button does nothing on either level. Level 1 sets it on the first
    /// press, and level 2 sets it when the scan finishes.
    /// </summary>
    public bool SchalterUsed;
    public Transform SchalterObj;
    public bool SchalterActive;
    public Texture SchalterTex;
    /// <summary>
    /// Largest distance in world units between SchalterObj and Player at which the switch button is
    /// shown.
    /// </summary>
    public float Distance;
    public Vector4 BackButton;
    public GUITexture MessageBackground;
    public GUIText Message;
    /// <summary>
    /// Label of the drop-down toggle: "&lt;" while the menu is closed and "v" while it is open.
    /// </summary>
    public String DropDownButtonText = "<";
    public bool DropDown;
    public Vector4 DropDownButton;
    public Vector4 RestartButton;
    public GUITexture InventoryBackground;
    public GUITexture Slot1;
    public GUITexture Slot2;
    public GUITexture Slot3;
    public Inventory Inv;
    /// <summary>
    /// Chooses the level-specific layout and switch behavior; only 1 and 2 are handled.
    /// </summary>
    public int Level;
    public GameObject Plato1;
    public GameObject Plato2;
    public bool SetFinerprint;
    public GUIText HackProcessView;
    public float Timer = 0;
    /// <summary>
    /// Hack progress: 0 not started, 1 hacking or waiting for the scan, 2 scan finished, 3 results
    /// applied.
    /// </summary>
    public int Hacked;
    /// <summary>
    /// Step of the hack messages, from 0 to 3; at 3 OnGUI shows the fingerprint pad.
    /// </summary>
    public int HackingState;
    public Vector4 FingerprintSensorButton;
    public GUISkin FingerprintSensor;
    /// <summary>
    /// Seconds the fingerprint pad has been held. It is never reset, so separate presses add up,
    /// and the scan completes above 3.
    /// </summary>
    public float FingerprintScanning;
    public bool startTimer;
	
	public virtual void Start ()
	{
        Rect inset;
        Vector3 position;
	    // Two layouts are used: large (height above 610 and width above 1100) and small (every
	    // other screen, such as 1280x600 or exactly 610 high).
	    if (Screen.height > 610 && (Screen.width > 1100))
	    {
	        // The size is written into the shared skin asset and copied to Skin1FontSize, which
	        // OnGUI restores after it draws the drop-down button.
	        Skin1.button.fontSize = 40;
	        Skin1FontSize = Skin1.button.fontSize;
	        DropDownButtonFontSize = 50;
	        Skin2.button.fontSize = 40;
			// SETTINGS
			if (Level == 1)
            {
                // Elektrischenkabel
                position = Cable1.transform.localPosition;
                // A GUITexture's transform position is in viewport space, so the cables sit at 44
                // percent of the screen height.
                position.y = 0.44f;
                Cable1.transform.localPosition = position;
                inset = Cable1.pixelInset;
                inset.width = 100;
                // Setting x to minus half the width, and y to minus half the height, centers the
                // texture on its anchor: 100 wide gives x -50, and 180 high gives y -90.
                inset.x = -50;
                inset.height = 180;
                inset.y = -90;
                Cable1.pixelInset = inset;


                position = Cable2.transform.localPosition;
                position.y = 0.44f;
                Cable2.transform.localPosition = position;
                inset = Cable2.pixelInset;
                inset.width = 100;
                inset.x = -50;
                inset.height = 180;
                inset.y = -90;
                Cable2.pixelInset = inset;


                position = Cable3.transform.localPosition;
                position.y = 0.44f;
                Cable3.transform.localPosition = position;
                inset = Cable3.pixelInset;
                inset.width = 100;
                inset.x = -50;
                inset.height = 180;
                inset.y = -90;
                Cable3.pixelInset = inset;

                // Türkasten Background
                inset = DoorBackground.pixelInset;
                inset.width = 500;
                inset.x = -250;
                inset.height = 500;
                inset.y = -250;
                DoorBackground.pixelInset = inset;

                // Schalterpanel
                inset = SwitchPanel.pixelInset;
                inset.width = 300;
                inset.x = -150;
                inset.height = 300;
                inset.y = -150;
                SwitchPanel.pixelInset = inset;

                inset = Platine.pixelInset;
                inset.width = 450;
                inset.x = -225;
                inset.height = 450;
                inset.y = -225;
                Platine.pixelInset = inset;
            }

	        if (Level == 2)
	        {
	            HackProcessView.active = false;
	            // The pad is 200x300 and centered horizontally; on 1280x720 it spans x 540 to 740
	            // and y 210 to 510.
	            FingerprintSensorButton.x = (Screen.width/2) - 100;
	            FingerprintSensorButton.y = (Screen.height / 2) - 150;
	            FingerprintSensorButton.z = 200;
	            FingerprintSensorButton.w = 300;
	        }


            // Buttons
            inset = RightTouchPad.pixelInset;
            inset.height = 225;
            inset.width = 300;
            // With x equal to minus the width, the right pad's right edge sits on its anchor. The
            // left pad keeps whatever x it already had.
            inset.x = -300;
            RightTouchPad.pixelInset = inset;
            inset = LeftTouchPad.pixelInset;
            inset.height = 225;
	        inset.width = 300;
            LeftTouchPad.pixelInset = inset;
           

	        // Buttons are placed by offsets from the screen center, and Screen.width/2 is integer
	        // division. On 1280x720 the hint button starts at 1165, 450 and ends at x 1265.
	        TippButton.x = Screen.width/2 + 525;
	        TippButton.y = (Screen.height / 2) + 90;
            TippButton.z = 100;
            TippButton.w = 100;

	        ActionButton.x = Screen.width / 2 + 375;
	        ActionButton.y = (Screen.height / 2) + 90;
            ActionButton.z = 100;
            ActionButton.w = 100;

	        SchalterButton.x = Screen.width / 2 + 165;
	        SchalterButton.y = (Screen.height / 2) + 305;
            SchalterButton.z = 100;
            SchalterButton.w = 100;

	        BackButton.x = (Screen.width/2) + 475;
	        BackButton.y = (Screen.height/2) - 250;
	        BackButton.z = 150;
	        BackButton.w = 75;

           // Messagebackground
            inset = MessageBackground.pixelInset;
	        inset.height = 55;
	        // With y equal to minus the height, the message bar runs from 55 pixels below its
	        // anchor up to the anchor, and x -425 centers it horizontally.
	        inset.y = -55;
	        inset.width = 850;
	        inset.x = -425;
            MessageBackground.pixelInset = inset;
            // Message
	        this.Message.fontSize = 22;

	        DropDownButton.x = (Screen.width/2) + 540;
	        DropDownButton.y = (Screen.height/2) - 385;
	        DropDownButton.z = 80;
	        DropDownButton.w = 80;

	        RestartButton.x = (Screen.width/2) + 475;
	        RestartButton.y = (Screen.height/2) - 150;
	        RestartButton.z = 150;
	        RestartButton.w = 75;
            //INVENTORY
            inset = InventoryBackground.pixelInset;
	        inset.width = 130;
	        inset.x = -65;
	        inset.height = 450;
	        inset.y = -225;
            InventoryBackground.pixelInset = inset;

            inset = Slot1.pixelInset;
	        inset.width = 90;
	        inset.x = -45;
	        inset.height = 90;
	        inset.y = -45;
            Slot1.pixelInset = inset;
            inset = Slot2.pixelInset;
	        inset.width = 90;
	        inset.x = -45;
	        inset.height = 90;
	        inset.y = -45;
            Slot2.pixelInset = inset;
            inset = Slot3.pixelInset;
	        inset.width = 90;
	        inset.x = -45;
	        inset.height = 90;
	        inset.y = -45;
            Slot3.pixelInset = inset;
	    }
        // Font Size
	    else
	    {
	        Skin1.button.fontSize = 28;
	        Skin1FontSize = Skin1.button.fontSize;
	        DropDownButtonFontSize = 30;
	        Skin2.button.fontSize = 24;
			// SETTINGS
			if (Level == 1)
            {
                // Elektrischenkabel
                position = Cable1.transform.localPosition;
                position.y = 0.33f;
                Cable1.transform.localPosition = position;
                inset = Cable1.pixelInset;
                inset.width = 50;
                inset.x = -25;
                inset.height = 90;
                inset.y = -45;
                Cable1.pixelInset = inset;


                position = Cable2.transform.localPosition;
                position.y = 0.33f;
                Cable2.transform.localPosition = position;
                inset = Cable2.pixelInset;
                inset.width = 50;
                inset.x = -25;
                inset.height = 90;
                inset.y = -45;
                Cable2.pixelInset = inset;


                position = Cable3.transform.localPosition;
                position.y = 0.33f;
                Cable3.transform.localPosition = position;
                inset = Cable3.pixelInset;
                inset.width = 50;
                inset.x = -25;
                inset.height = 90;
                inset.y = -45;
                Cable3.pixelInset = inset;

                // Türkasten Background
                inset = DoorBackground.pixelInset;
                inset.width = 400;
                inset.x = -200;
                inset.height = 400;
                inset.y = -200;
                DoorBackground.pixelInset = inset;

                // Schalterpanel
                inset = SwitchPanel.pixelInset;
                inset.width = 250;
                inset.x = -125;
                inset.height = 250;
                inset.y = -125;
                SwitchPanel.pixelInset = inset;

                inset = Platine.pixelInset;
                inset.width = 390;
                inset.x = -195;
                inset.height = 390;
                inset.y = -195;
                Platine.pixelInset = inset;
            }

	        if (Level == 2)
	        {
	            HackProcessView.active = false;
	            FingerprintSensorButton.x = (Screen.width/2) - 100;
	            FingerprintSensorButton.y = (Screen.height / 2) - 150;
	            FingerprintSensorButton.z = 200;
	            FingerprintSensorButton.w = 300;
	        }

	        // Buttons
	        inset = RightTouchPad.pixelInset;
	        inset.height = 150;
	        inset.width = 200;
	        inset.x = -200;
	        RightTouchPad.pixelInset = inset;
	        inset = LeftTouchPad.pixelInset;
	        inset.height = 150;
	        inset.width = 200;
	        LeftTouchPad.pixelInset = inset;


	        // Example on 1024x600: the hint button starts at 837, 320 and is 70 pixels square.
	        TippButton.x = Screen.width / 2 + 325;
	        TippButton.y = (Screen.height / 2) + 20;
	        TippButton.z = 70;
	        TippButton.w = 70;

	        ActionButton.x = Screen.width / 2 + 225;
	        ActionButton.y = (Screen.height / 2) + 20;
	        ActionButton.z = 70;
	        ActionButton.w = 70;

	        SchalterButton.x = Screen.width / 2 + 85;
	        SchalterButton.y = (Screen.height / 2) + 165;
	        SchalterButton.z = 70;
	        SchalterButton.w = 70;

	        BackButton.x = (Screen.width / 2) + 275;
	        BackButton.y = (Screen.height / 2) - 150;
	        BackButton.z = 100;
	        BackButton.w = 50;

	        // Messagebackground
	        inset = MessageBackground.pixelInset;
	        inset.height = 40;
	        inset.y = -40;
	        inset.width = 600;
	        inset.x = -300;
	        MessageBackground.pixelInset = inset;
	        // Message
	        this.Message.fontSize = 15;

	        DropDownButton.x = (Screen.width / 2) + 345;
	        DropDownButton.y = (Screen.height / 2) - 215;
	        DropDownButton.z = 50;
	        DropDownButton.w = 50;

	        RestartButton.x = (Screen.width / 2) + 275;
	        RestartButton.y = (Screen.height / 2) - 75;
	        RestartButton.z = 100;
	        RestartButton.w = 50;
	        //INVENTORY
	        inset = InventoryBackground.pixelInset;
	        inset.width = 90;
	        inset.x = -45;
	        inset.height = 335;
	        // -167.5 is half of 335, so the taller background stays centered on its anchor.
	        inset.y = -167.5f;
	        InventoryBackground.pixelInset = inset;

	        inset = Slot1.pixelInset;
	        inset.width = 60;
	        inset.x = -30;
	        inset.height = 60;
	        inset.y = -30;
	        Slot1.pixelInset = inset;
	        inset = Slot2.pixelInset;
	        inset.width = 60;
	        inset.x = -30;
	        inset.height = 60;
	        inset.y = -30;
	        Slot2.pixelInset = inset;
	        inset = Slot3.pixelInset;
	        inset.width = 60;
	        inset.x = -30;
	        inset.height = 60;
	        inset.y = -30;
	        Slot3.pixelInset = inset;
	    }
		// On level 2, Plato1 and Plato2 start inactive. Update turns them on once the fingerprint
		// scan completes.
		if(Level == 2)
		{
			Plato1.active=false;
			Plato2.active=false;
	    }

    }
	
	public virtual void Update ()
	{
	    
        // HACK AND FIND FINGERPRINT
	    if (Hacked == 1)
	    {
	        // The sequence moves from state 0 to 3, one step each time Timer passes 3 seconds.
	        // With Timer starting at 0, the first step waits a full 3 seconds after the hack
	        // starts. At state 3 the timer stops, and the fingerprint pad in OnGUI takes over.
	        if (HackingState < 3)
	        {
	            if (HackingState == 0)
	            {
                    // This text is set every frame while in state 0. Only Language 1 and 0 have
                    // texts; any other value leaves the text as it was.
                    if ( GlobalVariables.Language == 1)  this.HackProcessView.text = "Suche Sicherheitslücke...";
                    else if (GlobalVariables.Language == 0) this.HackProcessView.text = "Searching for a security hole...";
	            }
	            // Timer only adds up frame time while HackingState is below 3.
	            Timer += Time.deltaTime;
	            if (Timer > 3)
	            {
	                if (HackingState == 0)
	                {
	                    // Resetting Timer makes each later step wait a full 3 seconds as well, so
	                    // state 3 comes about 9 seconds after the hack starts.
	                    Timer = 0;
	                    HackingState = HackingState + 1;
	                    if (GlobalVariables.Language == 1) this.HackProcessView.text = "Überschreibe system...";
                        else if (GlobalVariables.Language == 0) this.HackProcessView.text = "Overriding system...";
	                }
	                else if (HackingState == 1)
	                {
	                    Timer = 0;
	                    HackingState = HackingState + 1;
	                    if (GlobalVariables.Language == 1) this.HackProcessView.text = "Starte system neu...";
                        else if (GlobalVariables.Language == 0) this.HackProcessView.text = "Rebooting system...";
	                }
	                else if (HackingState == 2)
	                {
	                    Timer = 0;
	                    HackingState = HackingState + 1;
                        if (GlobalVariables.Language == 1) this.HackProcessView.text = "Setze neuen Fingerabdruck...";
                        else if (GlobalVariables.Language == 0) this.HackProcessView.text = "Setting up new fingerprint...";

                        // The instruction is posted through the GlobalVariables statics, with
                        // NewMessage set so that whatever reads them can show it.
                        if (GlobalVariables.Language == 1) {
                            GlobalVariables.NewMessage = true;
                            GlobalVariables.Message = "Lege deinen Finger auf den Fingerabdruck um ihn zu scannen!";
                        }
                        else if (GlobalVariables.Language == 0) {
                            GlobalVariables.NewMessage = true;
                            GlobalVariables.Message = "Put your finger on the fingerprint to scan it!";
                        }
	                }
	            }
	        }
	    }
            // SCAN
	    else if (Hacked == 2)
	    {
	        // Setting Hacked to 3 first means this branch runs only once, so the item is deleted
	        // and GameStat is set a single time.
	        Hacked = 3;
	        Inv.DeleteItem(1);
	        SchalterUsed = true;
	        
            SchalterAnim.AnimState = 1;
            Plato1.active = true;
            Plato2.active = true;
	        GlobalVariables.GameStat = 4;
	    }

	 
            // This check runs every frame on every level, whatever the hack state. If Hypo equals
            // Distance exactly, SchalterActive keeps its previous value. Example: with Distance 3
            // and the player 2.5 units away, the switch button shows.
            float Hypo = Vector3.Distance(this.SchalterObj.position, this.Player.position);
            if (Hypo > Distance)
                SchalterActive = false;
            else
                if (Hypo < Distance)
                    SchalterActive = true;
	    }

	public virtual void OnGUI ()
	{
        


        // DO ACTION
        GUI.skin = Skin1;
		// GUI.Button returns true only for the event in which the click completes, so DoAction.Hit
		// runs once per click.
		if(GUI.Button(new Rect(ActionButton.x,ActionButton.y, ActionButton.z, ActionButton.w), ActionButtonTex))
		{
            
            DoAction.Hit ();
			
		}

        // TIPP
		if(GUI.Button(new Rect(TippButton.x,TippButton.y, TippButton.z, TippButton.w), "?"))
		{
            // The hint button is always drawn and calls GiveTipp.Tipp on every click.
            GiveTipp.Tipp ();
		}
        
        // SWITCH USED

		
		if(SchalterActive)
        {
		// Drawn only while Update has set SchalterActive. On a level other than 1 or 2, pressing
		// it does nothing.
		if( GUI.Button(new Rect(SchalterButton.x,SchalterButton.y, SchalterButton.z, SchalterButton.w),SchalterTex))
		
		{
            if (Level == 1)
            {
                if (SchalterUsed == false)
                {
                    // On the first press, the door and switch animations start through their
                    // static AnimState fields, GameStat becomes 1, and NewMessage is raised with
                    // whatever text GlobalVariables.Message already holds.
                    DoorAnim2.AnimState = 1;
                    SchalterAnim.AnimState = 1;
                    SchalterUsed = true;
                    GlobalVariables.NewMessage = true;                  
                    GlobalVariables.GameStat = 1;
                }
            }
            if (Level == 2)
            {
                if (SchalterUsed == false)
                {
                    // The hack needs GlobalVariables.Items[1]. Pressing again during the hack sets
                    // Hacked to 1 again but leaves Timer and HackingState as they are.
                    if (GlobalVariables.Items[1] == true)
                    {
                        HackProcessView.active = true;
                        Hacked = 1;
                    }
                    else
                    {
                        if (GlobalVariables.Language == 1)
                        {
                            GlobalVariables.NewMessage = true;
                            GlobalVariables.Message = "Der Schalter hat einen Fingerabdrucksensor! (Suche ein Gerät zum Hacken)";
                        
                        }
                        else if (GlobalVariables.Language == 0)
                        {
                            GlobalVariables.NewMessage = true;
                            GlobalVariables.Message = "The lever has a fingerprintsensor! (search a device to hack it)";
                            
                        }
                    }
                   
                }
            }
            
		}
		}


	    if (HackingState == 3)
	    {
	        GUI.skin = FingerprintSensor;
	        if (Hacked == 1 && Hacked < 3)
	        {
	            // RepeatButton reports true while it is held. Each time it does,
	            // FingerprintScanning grows by Time.deltaTime, and once the total passes 3, Hacked
	            // becomes 2 for Update to apply.
	            if (GUI.RepeatButton(new Rect(FingerprintSensorButton.x, FingerprintSensorButton.y, FingerprintSensorButton.z, FingerprintSensorButton.w), string.Empty))
	            {
	                if (Hacked == 1)
	                {
	                    FingerprintScanning += Time.deltaTime;
	                    if (FingerprintScanning > 3)
	                    {
	                        Hacked = 2;
	                        HackProcessView.active = false;
	                    }
	                }
	            }
	        }
	    }


            // DROP DOWN


        GUI.skin = Skin1;
	    // Skin1 is also used by the action and hint buttons, so its font size and content offset
	    // are changed for the drop-down button and restored right after. Without the restore, the
	    // next OnGUI pass would draw those buttons at the drop-down size.
	    Skin1.button.fontSize = DropDownButtonFontSize;
	    Vector2 offset = Skin1.button.contentOffset;
	    offset.y = 5;
	    Skin1.button.contentOffset = offset;
	    if (GUI.Button(new Rect(DropDownButton.x, DropDownButton.y, DropDownButton.z, DropDownButton.w),
	        DropDownButtonText))

	    {
	        // Each click toggles DropDown and switches the label between "<" and "v".
	        if (DropDown == false)
	        {
	            DropDown = true;

	            DropDownButtonText = "v";
	        }
	        else
	        if (DropDown)
	        {
	            DropDown = false;

	            DropDownButtonText = "<";
	        }
	    }
        Skin1.button.fontSize = Skin1FontSize;
        offset = Skin1.button.contentOffset;
        offset.y = 2.5f;
        Skin1.button.contentOffset = offset;
	    // The Back and Restart buttons are drawn with Skin2, and only while the menu is open.
	    if (DropDown)
	    {
	        GUI.skin = Skin2;
	        if (GUI.Button(new Rect(BackButton.x, BackButton.y, BackButton.z, BackButton.w), "Back"))
	        {
	            // Loads the scene named "Levels".
	            Application.LoadLevel("Levels");
	        }
	        if (GUI.Button(new Rect(RestartButton.x, RestartButton.y, RestartButton.z, RestartButton.w), "Restart"))
	        {
	            // Reloading the current scene restarts the level. Field values such as Hacked and
	            // SchalterUsed reset with the scene, and TutorialHints.Start sets the static
	            // GlobalVariables.GameStat back to step 0.
	            Application.LoadLevel(Application.loadedLevelName);
	        }
	    }
	    
	}
	
}
