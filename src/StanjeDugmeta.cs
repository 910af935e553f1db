/// <summary>
/// The three states a button can be in.
/// </summary>
public enum StanjeDugmeta
{
    Aktivan,
    Osvojio,
    Izgubio,
}
