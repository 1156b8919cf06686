using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public partial class PanelManager : Singleton<PanelManager>
{
}
