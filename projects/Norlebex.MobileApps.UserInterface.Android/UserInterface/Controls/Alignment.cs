/*
 * Two-way horizontal alignment choice; Right is the default zero value.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    public enum Alignment
    {
        Right = 0,
        Left = 1
    }
}
