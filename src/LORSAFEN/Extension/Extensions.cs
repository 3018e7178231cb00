using System.Globalization;
using UnityEngine;

namespace LORSAFEN.Extension
{
    /// <summary>
    /// 通用扩展
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// An unparsable or empty string gives 0.
        /// </summary>
        public static int TryToIntOrZero(this string self)
        {
            int tValue;
            return int.TryParse(self, NumberStyles.Integer, CultureInfo.InvariantCulture, out tValue) ? tValue : 0;
        }

        /// <summary>
        /// Accepts "1.5" (the data files); an unparsable or empty string gives 0.
        /// </summary>
        public static float TryToFloatOrZero(this string self)
        {
            float tValue;
            return float.TryParse(self, NumberStyles.Float, CultureInfo.InvariantCulture, out tValue) ? tValue : 0f;
        }

        /// <summary>
        /// Shows or hides the component's GameObject and returns the component.
        /// </summary>
        public static T SetActive<T>(this T self, bool active) where T : Component
        {
            self.gameObject.SetActive(active);
            return self;
        }

        public static T SetLocalScaleXY<T>(this T self, float x, float y) where T : Component
        {
            Vector3 tScale = self.transform.localScale;
            tScale.x = x;
            tScale.y = y;
            self.transform.localScale = tScale;
            return self;
        }

        /// <summary>
        /// Rotates the vector about the Z axis by radian (counter-clockwise).
        /// </summary>
        public static Vector3 RotationZ(this Vector3 self, float radian)
        {
            float tCos = System.MathF.Cos(radian);
            float tSin = System.MathF.Sin(radian);
            return new Vector3(self.x * tCos - self.y * tSin, self.x * tSin + self.y * tCos, self.z);
        }
    }
}
