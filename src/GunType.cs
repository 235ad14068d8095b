/// <summary>
/// The gun shop's categories. Their names start the ownership keys, e.g. "Sniper0".
/// </summary>
public enum GunType
{
    Sniper,
    Pistol,
    Rifle
}
