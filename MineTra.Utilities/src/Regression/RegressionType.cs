/*
 * Names three regression kinds; Linear is zero, so an unset value means Linear.
 */
namespace MineTra.Utilities.Regression
{
    public enum RegressionType
    {
        Linear, 
        Logarithmic,
        Power
    }
}
