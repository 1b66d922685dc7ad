/*
 * Item and weapon kinds, numbered from Pistol at 0 to MedKit at 6.
 */
namespace Belderix.Enum
{
    public enum InventoryType
    {
        Pistol,
        Rifle,
        Shotgun,
        Sniper,
        Grenade,
        Ammo,
        MedKit
    }
}
