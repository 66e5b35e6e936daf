// Stand-in for the SqlSugar ORM package, which the package registry does not serve:
// it holds only the OrderByType enum that the project's code names.
namespace SqlSugar
{
    public enum OrderByType
    {
        Asc,
        Desc
    }
}
