/*
 * Holds every setting the sun controller reads and writes, and is the object serialized to the
 * settings file. The constructor's values are the defaults used when no file can be read; fields
 * it doesn't set start at zero or false.
 */
using System;

namespace MovingSun
{
    [Serializable]
    public class SUNDATA
    {
        [UnityEngine.SerializeField]
        public float SunSpeed { get; set; }
        [UnityEngine.SerializeField]
        public float SunX { get; set; }
        [UnityEngine.SerializeField]
        public float SunY { get; set; }
        [UnityEngine.SerializeField]
        public float MaxElevation { get; set; }
        [UnityEngine.SerializeField]
        public bool Visible { get; set; }
        [UnityEngine.SerializeField]
        public float SunInt { get; set; }
        [UnityEngine.SerializeField]
        public float MaxInt { get; set; }
        [UnityEngine.SerializeField]
        public float TintAmount { get; set; }
        [UnityEngine.SerializeField]
        public bool Auto { get; set; }
        [UnityEngine.SerializeField]
        public vec2 SunBoxPos { get; set; }
        [UnityEngine.SerializeField]
        public string HotKey { get; set; }
        [UnityEngine.SerializeField]
        public float EWoffset { get; set; }
        [UnityEngine.SerializeField]
        public bool HemisphereFlip { get; set; }

        public SUNDATA()
        {
            SunSpeed = 5.2f;
            Auto = true;
            Visible = true;
            SunBoxPos = new vec2(320, 320);
            MaxInt = 4.2f;
            MaxElevation = 60;
            HotKey = "P";
            EWoffset = 0;
            HemisphereFlip = false;
        }
        /// <summary>
        /// A pair of floats for the window's top-left corner in GUI pixels. It is a small
        /// serializable class that the settings-file binder accepts.
        /// </summary>
        [Serializable]
        public class vec2
        {
            public float x;
            public float y;
            public vec2(float X, float Y)
            {
                x = X;
                y = Y;
            }
        }
    }
}
