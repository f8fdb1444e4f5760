using UnityEngine;

/// <summary>
/// The store. Menu calls NotEnoughEnergyFun when a play or level start finds no energy.
/// </summary>
public class Store : MonoBehaviour
{
    public GameObject NotEnoughEnergyPanel;

    public void NotEnoughEnergyFun()
    {
        NotEnoughEnergyPanel.SetActive(true);
    }
}
