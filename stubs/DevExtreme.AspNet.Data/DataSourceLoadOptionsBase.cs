// Stand-in for DevExtreme.AspNet.Data.
namespace DevExtreme.AspNet.Data;

/// <summary>
/// Holds only Skip and Take, while DevExtreme's class also carries filter, sort and grouping
/// options.
/// </summary>
public class DataSourceLoadOptionsBase
{
    public int Skip { get; set; }

    public int Take { get; set; }
}
