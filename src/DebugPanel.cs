/*
 * Shows debug values for total gold, prestige and game speed by writing labeled strings into three
 * UI Text fields, reached through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugPanel : MonoBehaviour {

	public static DebugPanel instance;

    public Text totalGold;
    public Text prestige;
    public Text speed;

	private void Awake() {
      // Each Awake overwrites instance, so the last panel to wake is the one the setters reach.
      instance = this ;
   }
	public void SetTotalGold(long total)
	{
      totalGold .text = "Złoto od początku: " + total ; }
	public void SetPrestige(int p)
	{
      prestige .text = "Prestiż: " + p ; }
	public void SetGameSpeed(int gamespeed)
	{
      speed .text = "Game speed: x" + gamespeed; }
}
