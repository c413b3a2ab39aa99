/*
 * Six explicitly numbered variable kinds; numbering starts at 1, so default zero names none.
 */
namespace PeCoGraphDataBusinessLayer
{
    public enum VariablesType
    {
        Calculated = 1,
        CalculatedSumImported = 2,
        ImportedDivCalculated = 3,
        CalculatedDivImported = 4,
        Ratio = 5,
        Differential = 6
    }
}
