/// <summary>
/// Materials a shot can meet, each choosing its own miss effect.
/// </summary>
public enum Surface
{
    brick,
    metal,
    wood,
    water,
    glass,
    dirt
}
