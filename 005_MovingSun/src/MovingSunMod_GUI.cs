/*
 * Drives the sun: each frame it advances a direction angle, derives elevation, tint and brightness
 * from it, and applies them to the scene's directional light while drawing an immediate-mode
 * settings window. Update handles window dragging and resizing, the hotkey toggle and capture of a
 * new hotkey. OnGUI runs DoSun, which on its first call finds the light, loads settings, records
 * the light's starting values and builds the key-name table that Update needs. The speed
 * multiplier is pushed in by the threading extension, so the sun stops when it is zero.
 */
using ColossalFramework;
using ColossalFramework.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MovingSun
{
    class MovingSunMod_GUI : MonoBehaviour
    {
        SUNDATA data = new SUNDATA();
        Transform LightTrans;
        bool moving = false;
        bool resizing = false;
        /// <summary>
        /// Window position and size are captured when a drag or resize starts. Each frame the new
        /// value is recomputed as this start value plus the mouse travel since then.
        /// </summary>
        Vector2 SunBoxPosWas = new Vector2(320, 320);

        /// <summary>
        /// The width can grow from 300 by resizing, but the height is held at 240, and the size is
        /// not saved.
        /// </summary>
        Vector2 BoxSize = new Vector2(300, 240);
        Vector2 BoxSizeWas = new Vector2(300, 240);

        Vector2 MousePosIs = new Vector2();
        Vector2 MousePosWas = new Vector2();

        FILE_FUNCTIONS FILE = new FILE_FUNCTIONS();
        /// <summary>
        /// Name of the last key pressed while waiting for a new hotkey; empty means none yet.
        /// </summary>
        string WaitForKeyString = "";

        /// <summary>
        /// Maps KeyCode names to values so the hotkey, stored as a string, can be tested with
        /// Input.GetKeyDown. It stays empty until DoSun's first call fills it.
        /// </summary>
        Dictionary<string, KeyCode> keyCodeRef = new Dictionary<string, KeyCode>();

        /// <summary>
        /// The light's color, intensity and angles are recorded on the first DoSun call. The color
        /// is restored by the branch taken when the light's intensity is exactly 1.1.
        /// </summary>
        Color VanillaColor;
        float VanillaIntensity;
        Vector3 VanillaAngles;
        /// <summary>
        /// Simulation speed from the threading extension, or 0 while paused. It scales the
        /// per-frame sun movement, so 0 freezes automatic motion.
        /// </summary>
        int SpeedMultiplier = 0;
        /// <summary>
        /// True while the hotkey button waits for a new key. While set, it blocks both the hotkey
        /// toggle and the close button.
        /// </summary>
        bool doWaitForKey = false;
        public void SetSpeedMultiplier(int spd) { SpeedMultiplier = spd; }

        #region savingloading
        /// <summary>
        /// Saves with Visible forced to false so a loaded file never reopens the window, then
        /// restores the current visibility.
        /// </summary>
        public void saveSettings()
        {
            bool vis = data.Visible;
            data.Visible = false;
            FILE.Save(data, "MovingSun.dat");
            data.Visible = vis;
        }
        /// <summary>
        /// The loaded object replaces every setting, including window position and hotkey, but the
        /// window keeps its current visibility.
        /// </summary>
        public void loadSettings()
        {
            bool vis = data.Visible;
            data = FILE.Load("MovingSun.dat");
            data.Visible = vis;
        }
        #endregion
        public void OnGUI()
        {
            DoSun();
        }

        public void Update()
        {
            // Converts to GUI coordinates, where y counts down from the screen top, to match the
            // window rectangles.
            MousePosIs = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

            if (doWaitForKey == true)
            {
                // Any pressed key whose name lacks "Mouse" is captured, so mouse buttons can't
                // become the hotkey. If several keys go down in one frame, the last one in the
                // table wins.
                foreach (KeyValuePair<string, KeyCode> pair in keyCodeRef)
                {
                    if (pair.Key.Contains("Mouse") == false)
                    {
                        if (Input.GetKeyDown(pair.Value))
                        {
                            WaitForKeyString = pair.Key;
                        }
                    }
                }
            }

            // Until DoSun has built the table, or when the name is not in it, the hotkey does
            // nothing.
            if (keyCodeRef.ContainsKey(data.HotKey))
            {
                if (Input.GetKeyDown(keyCodeRef[data.HotKey]) && doWaitForKey == false)
                {
                    data.Visible = !data.Visible;
                }
            }
            if (data.Visible == true)
            {
                // A press on the top 18 pixels starts a move. A press within 5 pixels of the right
                // edge, below the title, starts a resize.
                if (Input.GetMouseButtonDown(0))
                {
                    //title bar
                    if (MousePosIs.x > data.SunBoxPos.x && MousePosIs.x < data.SunBoxPos.x + BoxSize.x
                        && MousePosIs.y > data.SunBoxPos.y && MousePosIs.y < data.SunBoxPos.y + 18)
                    {
                        MousePosWas = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                        SunBoxPosWas = new Vector2(data.SunBoxPos.x, data.SunBoxPos.y);
                        moving = true;
                    }
                    //resize
                    if (MousePosIs.x > data.SunBoxPos.x + BoxSize.x - 5 && MousePosIs.x < data.SunBoxPos.x + BoxSize.x + 5
                        && MousePosIs.y > data.SunBoxPos.y + 20 && MousePosIs.y < data.SunBoxPos.y + BoxSize.y)
                    {
                        MousePosWas = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                        BoxSizeWas = BoxSize;
                        resizing = true;
                    }
                }

                if (moving == true)
                {
                    // Example: window at (320,320), drag begun at mouse (400,325), mouse now at
                    // (450,300): new position (370,295).
                    data.SunBoxPos = new SUNDATA.vec2(
                        SunBoxPosWas.x + (MousePosIs.x - MousePosWas.x),
                        SunBoxPosWas.y + (MousePosIs.y - MousePosWas.y));
                }

                if (resizing == true)
                {
                    BoxSize = new Vector2(BoxSizeWas.x + (MousePosIs.x - MousePosWas.x),
                           BoxSizeWas.y + (MousePosIs.y - MousePosWas.y));
                    // The width is clamped to at least 300 and the height is forced back to 240,
                    // so only horizontal resizing has any effect.
                    if (BoxSize.x < 300) { BoxSize = new Vector2(300, BoxSize.y); }
                    if (BoxSize.y != 240) { BoxSize = new Vector2(BoxSize.x, 240); }
                }
            }

            // This check sits outside the visibility test so a drag always ends on release, even
            // if the window was hidden mid-drag.
            if (Input.GetMouseButtonUp(0))
            {
                moving = false;
                resizing = false;
            }
        }

        /// <summary>
        /// Maps direction SunY (0–180) to elevation along a curve that is zero at both ends and
        /// peaks near SunY 89.5 at about 45.5. The result is then scaled so the peak is roughly
        /// MaxElevation. Example with MaxElevation 60: SunY 90 gives rat 0.5, then 0.5 × 91 = 45.5,
        /// then × 60/45 ≈ 60.7; SunY 5 gives about 7.8.
        /// </summary>
        public float SunXangle()
        {
            //ratio
            float min = 1;
            float max = 180;
            float rat = data.SunY / 180f;
            float returnVal = (1 - rat) * (min + (rat * max));
            return returnVal * (data.MaxElevation / 45f);
        }
        /// <summary>
        /// Draws one labelled slider row at index × 20 pixels below the window top and returns the
        /// possibly changed value, which the caller must store back.
        /// </summary>
        public float ShowSlider(float Val, string Name, float min, float max, int index)
        {
            GUI.Label(new Rect(data.SunBoxPos.x + 10, data.SunBoxPos.y + (index * 20), 90, 20), Name + ":");
            Val = GUI.HorizontalSlider(new Rect(data.SunBoxPos.x + 100, data.SunBoxPos.y + (index * 20), BoxSize.x - 165, 20), Val, min, max);
            GUI.Label(new Rect(data.SunBoxPos.x + BoxSize.x - 55, data.SunBoxPos.y + (index * 20), 50, 20),
                Val.ToString());
            return Val;
        }

        public void DoSun()
        {
            // Runs once, on the first GUI call, because LightTrans stays set afterwards.
            if (LightTrans == null)
            {
                LightTrans = GameObject.Find("Directional Light").transform;
                data.SunSpeed = .2f;
                data.SunX = LightTrans.eulerAngles.x;
                data.SunY = LightTrans.eulerAngles.y;
                loadSettings();
                // The window always starts hidden whatever Visible was loaded; the hotkey opens
                // it.
                data.Visible = false;

                //vanilla def vars for later
                Light l = LightTrans.GetComponent<Light>();

                if (l != null)
                {
                    data.SunInt = l.intensity;

                    VanillaColor = l.color;
                    VanillaIntensity = l.intensity;
                    VanillaAngles = l.transform.eulerAngles;
                }

                //build reference list
                FILE.LogMessage("sunmod", "Making KeyRef");
                // GetNames and GetValues list the enum in the same order, so index i pairs each
                // name with its value.
                string[] names = Enum.GetNames(typeof(KeyCode));
                KeyCode[] values = Enum.GetValues(typeof(KeyCode)) as KeyCode[];
                for (int i = 0; i < names.Length; i++)
                {
                    string keyName = names[i];
                    KeyCode keycode = values[i];
                    FILE.LogMessage("sunmod", keyName + " : " + keycode);
                    keyCodeRef[keyName] = keycode;
                }
            }
            float X = data.SunX;

            // X is elevation measured from the nearest horizon, 0–90; SunX above 90 is folded, so
            // 120 becomes 60. Tint and intensity below are based on it.
            if (data.SunX > 90) { X = 180 - data.SunX; }
            float calcSpeed = 0;
            if (data.Visible == true)
            {
                GUI.backgroundColor = Color.black;
                GUI.Box(new Rect(data.SunBoxPos.x, data.SunBoxPos.y, BoxSize.x, BoxSize.y), ""); //background
                GUI.Box(new Rect(data.SunBoxPos.x, data.SunBoxPos.y, BoxSize.x - 24, 18), ""); //title bar bg
                GUI.Box(new Rect(data.SunBoxPos.x, data.SunBoxPos.y + 10, BoxSize.x, 8), "");   //drag to move

                GUI.Box(new Rect(data.SunBoxPos.x + BoxSize.x - 5, data.SunBoxPos.y + 20, 10, BoxSize.y - 20), ""); //drag to resize
                GUI.Label(new Rect(data.SunBoxPos.x + BoxSize.x - 5, data.SunBoxPos.y + BoxSize.y / 2, 20, 20), ">"); //drag to resize

                //title & close button
                GUI.Label(new Rect(data.SunBoxPos.x + 8, data.SunBoxPos.y, 200, 22), "Moving Sun Mod:");
                if (GUI.Button(new Rect(data.SunBoxPos.x + BoxSize.x - 24, data.SunBoxPos.y, 24, 18), "X"))
                {
                    if (doWaitForKey == false)
                    {
                        data.Visible = false;
                    }
                }
                // This button sits over the middle of the speed slider and sets the speed to 0.
                if (GUI.Button(new Rect(data.SunBoxPos.x + 100 + ((BoxSize.x - 165) / 2) - 8, data.SunBoxPos.y + 35, 16, 18), "^"))
                {
                    data.SunSpeed = 0;
                }
                GUI.Label(new Rect(data.SunBoxPos.x + 10, data.SunBoxPos.y + 39, 100, 21), "Hemisphere:");
                string hemis = "North";
                if (data.HemisphereFlip == true)
                {
                    hemis = "South";
                }
                if (GUI.Button(new Rect(data.SunBoxPos.x + 95, data.SunBoxPos.y + 40, 50, 18), hemis))
                {
                    data.HemisphereFlip = !data.HemisphereFlip;
                }

                //bottom buttons
                Color autoColor = Color.white;
                string autoText = "On";
                if (data.Auto == false)
                {
                    autoText = "Off";
                    autoColor = Color.grey;
                }
                GUI.color = autoColor;
                if (GUI.Button(new Rect(data.SunBoxPos.x, data.SunBoxPos.y + BoxSize.y - 19, 80, 18), "Auto:" + autoText))
                {
                    data.Auto = !data.Auto;
                }

                GUI.color = Color.white;
                if (GUI.Button(new Rect(data.SunBoxPos.x + BoxSize.x - 65, data.SunBoxPos.y + BoxSize.y - 19, 60, 18), "Save"))
                {
                    saveSettings();
                }
                if (GUI.Button(new Rect(data.SunBoxPos.x + BoxSize.x - 125, data.SunBoxPos.y + BoxSize.y - 19, 60, 18), "Load"))
                {
                    loadSettings();
                }
                // Restores the speed, elevation, intensity and offset defaults and turns Auto on.
                // It leaves the hotkey, hemisphere, window position and tint unchanged.
                if (GUI.Button(new Rect(data.SunBoxPos.x + BoxSize.x - 185, data.SunBoxPos.y + BoxSize.y - 19, 60, 18), "Reset"))
                {
                    data.EWoffset = 0;
                    data.SunSpeed = 5.2f;
                    data.MaxElevation = 60;
                    data.MaxInt = 4.2f;
                    data.Auto = true;
                }
                string hotKeyText = "HotKey: " + data.HotKey;
                if (doWaitForKey == true)
                {
                    if (WaitForKeyString == "")
                    {
                        hotKeyText = "Select New Key";
                    }
                    else
                    {
                        hotKeyText = "Set: " + WaitForKeyString;
                    }
                }

                // The first click enters capture mode with an empty capture. A second click
                // commits the captured key, if there is one, and leaves capture mode. Each KeyCode
                // name is also passed to the logger, which writes only when LogEnabled is true.
                if (GUI.Button(new Rect(data.SunBoxPos.x + (BoxSize.x / 2) - 55, data.SunBoxPos.y + BoxSize.y - 39, 110, 18), hotKeyText))
                {
                    if (doWaitForKey == true && WaitForKeyString != "")
                    {
                        data.HotKey = WaitForKeyString;
                    }
                    doWaitForKey = !doWaitForKey;
                    if (doWaitForKey == true)
                    {
                        WaitForKeyString = "";
                    }
                    string[] keyNames = Enum.GetNames(typeof(KeyCode));
                    foreach (string keyName in keyNames)
                    {
                        FILE.LogMessage("sunmod", keyName);
                    }
                }
                GUI.Label(new Rect(data.SunBoxPos.x + 10, data.SunBoxPos.y + 20, 90, 20), "Speed:");
                data.SunSpeed = GUI.HorizontalSlider(new Rect(data.SunBoxPos.x + 100, data.SunBoxPos.y + 20, BoxSize.x - 165, 20), data.SunSpeed, -8, 8);
                // A slider value s in −8…8 becomes 4^|s| × 0.0001 with the sign of s, so each step
                // is four times faster: s 5.2 gives about 0.135 and s 8 gives 6.55. Zero is forced
                // to 0 because 4^0 × 0.0001 would still be 0.0001.
                calcSpeed = Mathf.Pow(4, Mathf.Abs(data.SunSpeed)) * .0001f;
                if (data.SunSpeed < 0) { calcSpeed *= -1; }
                if (data.SunSpeed == 0) { calcSpeed = 0; }
                GUI.Label(new Rect(data.SunBoxPos.x + BoxSize.x - 55, data.SunBoxPos.y + 20, 50, 20), calcSpeed.ToString());


                float cycl = 1f / Time.smoothDeltaTime;
                // The frame time cancels out: 164 / (d × 10 × c × m) / (1/d) / 2 = 8.2 / (c × m)
                // seconds. For example, c 0.135 with multiplier 1 gives about 60.7 s, shown as
                // 1m0s.
                cycl = 164 / (Time.smoothDeltaTime * 10 * calcSpeed * SpeedMultiplier) / cycl / 2;
                string cyclStr = (int)cycl + "s";

                // Shows tenths of a second below 10 s, minutes and seconds from 60 s, and hours
                // and minutes from one hour up; for example, 3725 s becomes 1h2m.
                if (cycl < 10) { cyclStr = cycl.ToString("#.#") + "s"; }
                int min = (int)(cycl / 60);
                if (min > 0) { cyclStr = min + "m"; }
                int secs = (int)cycl - (min * 60);
                if (min > 0) { cyclStr = cyclStr + secs + "s"; }

                int hours = min / 60;
                if (hours > 0)
                {
                    min = min - (hours * 60);
                    cyclStr = hours + "h" + min + "m";
                }
                GUI.Label(new Rect(data.SunBoxPos.x + BoxSize.x - 105, data.SunBoxPos.y + 39, 50, 21), "Cycle:");
                GUI.Label(new Rect(data.SunBoxPos.x + BoxSize.x - 55, data.SunBoxPos.y + 39, 50, 21), cyclStr);

                // Row indexes 3–9 stack these sliders 20 pixels apart. MaxIntensity sets the upper
                // bound of the Intensity slider.
                data.SunY = ShowSlider(data.SunY, "Direction", 0, 180, 3);
                data.EWoffset = ShowSlider(data.EWoffset, "E/W Offset", -180, 180, 4);
                data.MaxElevation = ShowSlider(data.MaxElevation, "MaxElevation", 30, 89, 5);
                data.SunX = ShowSlider(data.SunX, "Elevation", 0, 90, 6);
                data.MaxInt = ShowSlider(data.MaxInt, "MaxIntensity", 2, 6, 7);
                data.SunInt = ShowSlider(data.SunInt, "Intensity", 0, data.MaxInt, 8);
                data.TintAmount = ShowSlider(data.TintAmount, "Tint", 0, 200, 9);
            }


            // The speed is recomputed here because the slider block above runs only when the
            // window is visible.
            if (data.Auto == true)
            {
                calcSpeed = Mathf.Pow(4, Mathf.Abs(data.SunSpeed)) * .0001f;
                if (data.SunSpeed < 0) { calcSpeed *= -1; }
                if (data.SunSpeed == 0) { calcSpeed = 0; }

                // Direction advances 10 × c × m degrees per second of frame time; for example, c
                // 0.135 with multiplier 1 gives 1.35 degrees a second.
                data.SunY += Time.deltaTime * 10 * calcSpeed * SpeedMultiplier;

                // Elevation follows direction and overwrites the Elevation slider each frame while
                // Auto is on.
                data.SunX = SunXangle();
                // Direction wraps within 5–175, so past 175 the sun restarts at 5.
                if (data.SunY > 175) { data.SunY = 5; }
                if (data.SunY < 5) { data.SunY = 175; }
            }
            // Tint is strongest near the horizon: X 0 gives 170, X 30 gives 80, and from about X
            // 56.7 upward it is 0.
            float defaultTint = 170 - (X * 3);
            if (defaultTint < 0) { defaultTint = 0; }
            // Auto overrides the Tint slider; with Auto off, the slider value is kept.
            if (data.Auto == true)
            {
                data.TintAmount = defaultTint;
            }
            Light sunLight = LightTrans.GetComponent<Light>();
            int v = 245;
            // Unless the light's intensity is exactly 1.1, the settings are applied. Otherwise the
            // light gets a fixed angle and the color recorded at startup.
            if (sunLight.intensity != 1.1f)
            {
                // This applies the SunInt from the previous frame, because the automatic intensity
                // is only computed at the end of this method.
                sunLight.intensity = data.SunInt;

                float pitch = data.SunX;
                // Example: SunY 90 with no offset gives yaw 360, and the southern flip mirrors it
                // to 180 − 360 = −180.
                float yaw = data.SunY + 90 + data.EWoffset;
                yaw += 180;
                if (data.HemisphereFlip == true)
                {
                    yaw = 180 - yaw;
                }
                LightTrans.eulerAngles = new Vector3(pitch, yaw, LightTrans.eulerAngles.z);

                // With SunY at 90 or more the color is warm: green drops by 0.3 × tint and blue by
                // the full tint. Below 90 it is bluish, with red and green lowered instead. The
                // Tint slider tops out at 200, so 245 − tint stays at least 45 and fits in a byte.
                Color col = new Color32((byte)v, (byte)(v - (int)(data.TintAmount * .3f)), (byte)(v - data.TintAmount), 255);
                if (data.SunY < 90)
                {
                    col = new Color32((byte)(v - (int)(data.TintAmount * .2f)), (byte)(v - (int)(data.TintAmount * .25f)),
                        (byte)v, 255);
                }

                sunLight.color = col;
            }
            else
            {
                LightTrans.eulerAngles = new Vector3(80, 60, 0);
                sunLight.color = VanillaColor;
            }

            //default intensity
            float maxInt = data.MaxInt;

            float intensity = maxInt;
            // Above 20 degrees the intensity falls 0.06 per degree but never below 75% of the
            // maximum. At 20 degrees and below it falls by a tenth of the maximum per degree and
            // reaches 0 at 10 degrees. With maximum 4.2, X 15 gives 2.1, and X 60 gives 1.8, which
            // is raised to 3.15.
            if (X > 20)
            {
                intensity = maxInt - ((X - 20) * .06f);
            }
            if (X <= 20)
            {
                intensity = maxInt - ((20 - X) * (maxInt / 10));
            }

            if (intensity > maxInt) { intensity = maxInt; }
            if (intensity < 0) { intensity = 0; }
            if (X > 20 && intensity < maxInt * .75f) { intensity = maxInt * .75f; }
            // Stored for the next frame's light update; a manually set intensity is kept only
            // while Auto is off.
            if (data.Auto == true) { data.SunInt = intensity; }
        }
    }
}
