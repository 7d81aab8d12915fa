/*
 * Shows the level-select screen. Start sets a GUISkin font size and fills the Vector4 layout
 * fields, each read as Rect x, y, width, height. OnGUI draws a selection grid that scrolls
 * sideways inside a group, plus a back button drawn outside the group. Picking grid entry 0 or 1
 * loads Level1 or Level2, and the back button loads MainMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class Levels : MonoBehaviour
{
    public GUISkin Skin1;
    public GUISkin Skin2;
    public bool InventoryOn;
    public Vector2 scrollBarChopGrid = Vector2.zero;
    /// <summary>
    /// -2 matches no grid entry, so nothing starts selected and no level loads until the player
    /// taps one.
    /// </summary>
    public float GridValue = -2;
    public string[] Grids;
    public Vector4 Grid;
    public int GridElements = 7;
    public Vector4 ScrollBar;
    public int ScrollBarlength;
    public Vector4 Group;
    public Vector4 Back;
    
    /// <summary>
    /// Picks one of two fixed layouts; every screen not both wider than 1100 and higher than
    /// 610, including height exactly 610, gets the small one.
    /// </summary>
    public virtual void Start() {
        if(Screen.height > 610 && Screen.width > 1100) {
            Skin1.button.fontSize = 40;
            Grid.x = 10;
            Grid.y = 2;
            Grid.z = 1100;
            Grid.w = 190;
            GridElements = 9;
            ScrollBar.x = 0;
            ScrollBar.y = 0;
            ScrollBar.z = 900;
            ScrollBar.w = 350;
            ScrollBarlength = 1200;
            // Screen.width / 2 is integer division. At 1280x720 the group starts at 190, 135 and
            // Back at 190, 370.
            Group.x = Screen.width / 2 - 450;
            Group.y = Screen.height / 2 - 225;
            Group.z = 1500;
            Group.w = 500;
            Back.x = Screen.width / 2 - 450;
            Back.y = Screen.height / 2 + 10;
            Back.z = 150;
            Back.w = 75;
        }
        else {
            Skin1.button.fontSize = 35;
            Grid.x = 10;
            Grid.y = 2;
            Grid.z = 700;
            Grid.w = 155;
            GridElements = 7;
            ScrollBar.x = 0;
            ScrollBar.y = 0;
            ScrollBar.z = 600;
            ScrollBar.w = 275;
            ScrollBarlength = 800;
            Group.x = Screen.width / 2 - 300;
            Group.y = Screen.height / 2 - 160;
            Group.z = 600;
            Group.w = 300;
            Back.x = Screen.width / 2 - 290;
            Back.y = Screen.height / 2 + 30;
            Back.z = 100;
            Back.w = 50;
        }
    }

    public virtual void OnGUI() {
        GUI.skin = Skin1;
        GUI.BeginGroup(new Rect(Group.x,Group.y,Group.z,Group.w));
        // The content rect is ScrollBarlength wide and 0 high, so the view scrolls only sideways.
        // The returned position is kept in scrollBarChopGrid for the next frame.
        scrollBarChopGrid = GUI.BeginScrollView(new Rect(ScrollBar.x,ScrollBar.y,ScrollBar.z,ScrollBar.w), scrollBarChopGrid, new Rect(0, 0, ScrollBarlength, 0));
        GridValue = GUI.SelectionGrid(new Rect(Grid.x,Grid.y,Grid.z,Grid.w),(int)GridValue,Grids,GridElements);
        // Only indices 0 and 1 load a scene; any other entry stays selected and does nothing.
        if(GridValue == 0) {
            Application.LoadLevel("Level1");
        }
        if(GridValue == 1) {
            Application.LoadLevel("Level2");
        }
        GUI.EndScrollView();
        GUI.EndGroup();
        GUI.skin = Skin2;
        if(GUI.Button(new Rect(Back.x,Back.y,Back.z,Back.w),"<--")) {
            Application.LoadLevel("MainMenu");
        }
    }
}
