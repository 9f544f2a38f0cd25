namespace Bookvar.UI.Converters
{
    /// <summary>
    /// One shared instance of a converter.
    /// </summary>
    public static class BookvarConverter<T> where T : new()
    {
        public static readonly T Instance = new T();
    }
}
