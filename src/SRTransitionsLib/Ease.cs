/*
 * Gives each easing curve an explicit number, with Sine, Quad, Cubic, Quart, Quint, Expo and Circ
 * each in In, Out and InOut forms, from 2 up to 22.
 */
namespace SRTransitionsLib
{
    public enum Ease
    {
        /// <summary>
        /// Unset is the zero value, so an Ease field that was never assigned reads as Unset.
        /// </summary>
        Unset = 0,
        Linear = 1,
        InSine = 2,
        OutSine = 3,
        InOutSine = 4,
        InQuad = 5,
        OutQuad = 6,
        InOutQuad = 7,
        InCubic = 8,
        OutCubic = 9,
        InOutCubic = 10,
        InQuart = 11,
        OutQuart = 12,
        InOutQuart = 13,
        InQuint = 14,
        OutQuint = 15,
        InOutQuint = 16,
        InExpo = 17,
        OutExpo = 18,
        InOutExpo = 19,
        InCirc = 20,
        OutCirc = 21,
        InOutCirc = 22,
    }
}
