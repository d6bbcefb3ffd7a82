/*
 * Parameter names listed as invalid for totals analysis, kept in a shared, modifiable public list.
 */
using System.Collections.Generic;

namespace MineTra.BimTree;

public class GlobalConstants
{
    public static List<string> invalidAnalyzeTotalParams = new()
    {
        "res_Quantity",
        "res_NestLevel",
        "AGAElementHid",
        "AGAElementHIDParameters"
    };
}
