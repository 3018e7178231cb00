namespace Unidux.Example.Todo
{
    public enum VisibilityFilter
    {
        Show_All,
        Active,
        Completed,
    }
}
