/// <summary>
/// Holds only the ObjectType enum, whose single value, Explosion, selects the explosion sound.
/// </summary>
public class OnTheRunObjectsPool
{
    public enum ObjectType
    {
        Explosion
    }
}
