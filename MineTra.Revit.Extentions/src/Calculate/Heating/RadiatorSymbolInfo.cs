/*
 * Pairs a Revit family symbol with power and length values and formats all three as
 * semicolon-separated key=value text.
 */
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Calculate.Heating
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
            // A null symbol throws here, since the constructor accepts one without checking.
            return "symbolId=" + symbol.Id + ";Power=" + Power.ToString() + ";Length=" + Length.ToString();
        }
    }
}
