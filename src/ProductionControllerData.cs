/*
 * Holds stand data keyed by integer and a flag marking all stands built.
 */
using System.Collections.Generic;

public class ProductionControllerData {
    public Dictionary<int, StandData> stands = new Dictionary<int, StandData>();

    public bool allStandsWereBuilt;
}
