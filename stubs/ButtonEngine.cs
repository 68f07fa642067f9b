// Stand-in for the control's native 3D button engine, which can't be had here:
// only the one member the editor calls, keeping the mode it is given.
namespace Ctl3d
{
    /// <summary>
    /// Stand-in for the native 3D button engine.
    /// </summary>
    internal class ButtonEngine
    {
        /// <summary>
        /// The Unicode strings mode last set: 1 on, 0 off.
        /// </summary>
        internal int UnicodeStrings = 1;

        /// <summary>
        /// Turns the engine's Unicode strings on (1) or off (0).
        /// </summary>
        internal void UseUnicodeStrings(int mode)
        {
            UnicodeStrings = mode;
        }
    }
}
