/*
 * Holds a Revit family symbol together with a power and a length, and writes all three as one
 * semicolon-separated text line.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ValraDor.Revit.Extentions.Calculate.Heating
{
    public class RadiatorSymbolInfo
    {
        public FamilySymbol symbol;
        public double Power;
        public double Length;
        public RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
        {
            this.symbol = symbol;
            this.Power = Power;
            this.Length = Length;
        }

        public override string ToString()
        {
            // Power and Length are formatted with the current culture, so the decimal separator
            // can differ between machines.
            return "symbolId=" + symbol.Id.ToString() + ";Power=" + Power.ToString() + ";Length=" + Length.ToString();
        }
    }
}
