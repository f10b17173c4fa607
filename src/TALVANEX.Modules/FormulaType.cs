namespace TALVANEX.Modules
{
    /// <summary>
    /// Written to the database by name.
    /// </summary>
    public enum FormulaType
    {
        TotalIgG4,
        IgE,
        IgG4
    }
}
