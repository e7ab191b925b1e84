/*
 * Rotation direction whose value is a sign: clockwise +1, counter-clockwise -1.
 */
namespace IXRARIO.Expert.Remote
{
    internal enum RotationTypes
    {
        CLOCKWISE = 1,
        COUNTER_CLOCKWISE = -1,
    }
}
