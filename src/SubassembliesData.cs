/*
 * Holds a list of SubassemblyData that starts empty rather than null.
 */
using System.Collections.Generic;

public class SubassembliesData
{
    public List<SubassemblyData> subassemblies = new List<SubassemblyData>();
}
