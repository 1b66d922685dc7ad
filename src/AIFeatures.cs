using System.Collections.Generic;
using Belderix;
using UnityEngine;

/// <summary>
/// An enemy's extras: its off-screen indicator and the items it drops.
/// </summary>
public class AIFeatures : MonoBehaviour
{
    [SerializeField]
    GameObject offScreenIndicator;
    [SerializeField]
    CharacterDB characterDB;
    public List<Belderix.Enum.InventoryType> pickUpItems = new List<Belderix.Enum.InventoryType>();

    public void AddOffScreenIndicator()
    {
        offScreenIndicator.SetActive(true);
    }

    public void RemoveOffScreenIndicator()
    {
        offScreenIndicator.SetActive(false);
    }

    /// <summary>
    /// Drops the enemy's items where it stands.
    /// </summary>
    public void ShowPickUpItems()
    {
        characterDB.GetPickUpItem(transform.position, pickUpItems);
    }
}
