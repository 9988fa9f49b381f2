/*
 * Period lengths; numeric order isn't length order, since ThreeWeeks follows Quarter.
 */
namespace CashFlowPlanner.Model
{
    public enum CFPeriod
    {
        NotSpecified,
        Day,
        Week,
        TwoWeeks,
        Month,
        TwoMonths,
        Quarter,
        ThreeWeeks,
        FourWeeks,
        HalfYear,
        Year
    }
}
