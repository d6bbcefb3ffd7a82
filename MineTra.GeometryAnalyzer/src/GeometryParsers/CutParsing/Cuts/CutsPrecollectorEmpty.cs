/*
 * Implements ICutsPrecollector by ignoring its inputs and returning the stored Cuts list, which
 * stays empty unless a caller fills it.
 */
using MineTra.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using MineTra.GeometryAnalyzer.Models;
using System.Collections.Generic;

namespace MineTra.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts
{
    public class CutsPrecollectorEmpty : ICutsPrecollector
    {
        public List<CutInfo> Cuts { get; set; } = new List<CutInfo>();

        public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur)
        {
            // The same list instance is returned each call, so changes the caller makes to it also
            // change Cuts.
            return Cuts;
        }
    }
}
