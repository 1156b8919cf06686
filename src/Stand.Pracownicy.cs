using UnityEngine;

/// <summary>
/// What the OLD workers department (DzialPersonalny) keeps on a stand: the worker of the current
/// shift and the maintenance man sent to it.
/// </summary>
public partial class Stand
{
    [HideInInspector]
    public PracownikDane AAAAB;

    [HideInInspector]
    public PracownikDane BAAAB;

    /// <summary>
    /// No worker on this shift: the worker leaves the stand, so he rests, and he is put back
    /// (and set to work) when his shift comes again.
    /// </summary>
    public void ZatrzymajProbePracy()
    {
        AAAAB = null;
    }
}
