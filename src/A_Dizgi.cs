// Dizgi - the Turkish word for "writing". This struct stores a text in
// both English and Turkish and gives the right one based on what language
// the game is running on
public struct A_Dizgi
{
    public string tr;
    public string eng;
    /// <summary>
    /// Any language other than TURKISH falls back to the English text.
    /// </summary>
    public string s
    {
        get
        {
            switch (A_Language.language)
            {
                case global::A_Language.Language.TURKISH:
                    return tr;
                default:
                    return eng;
            }
        }
    }

    /// <summary>
    /// English comes first and Turkish second, the reverse of the field order.
    /// </summary>
    public void Set(string _eng, string _tr)
    {
        tr = _tr;
        eng = _eng;
    }
}
