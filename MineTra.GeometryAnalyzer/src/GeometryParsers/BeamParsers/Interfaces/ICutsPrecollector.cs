using MineTra.GeometryAnalyzer.Models;
using System.Collections.Generic;

namespace MineTra.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces
{
    /// <summary>
    /// Collects the cuts that may apply to a parsed element from its faces.
    /// </summary>
    public interface ICutsPrecollector
    {
        List<CutInfo> Cuts { get; set; }

        List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur);
    }
}
