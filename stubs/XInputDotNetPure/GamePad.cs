// Plain stand-in for the XInput gamepad wrapper (XInputDotNetPure): no pad is driven; each pad's
// last vibration is kept so the host can show it.
namespace XInputDotNetPure
{
    public enum PlayerIndex { One, Two, Three, Four }

    public static class GamePad
    {
        static readonly float[] left = new float[4];
        static readonly float[] right = new float[4];

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            left[(int)playerIndex] = leftMotor;
            right[(int)playerIndex] = rightMotor;
        }

        /// <summary>Not in the wrapper: the last left and right motor values set for a pad.</summary>
        public static (float left, float right) GetVibration(PlayerIndex playerIndex)
        {
            return (left[(int)playerIndex], right[(int)playerIndex]);
        }
    }
}
