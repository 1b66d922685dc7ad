using System.Collections.Generic;
using UnityEngine;

namespace Belderix.Inventory
{
    public class PickUpItem : MonoBehaviour
    {
        public enum ModelType
        {
            None,
            Box
        }

        public ModelType modelType;
        public List<Enum.InventoryType> items = new List<Enum.InventoryType>();

        /// <summary>
        /// Keeps a copy of the items this pickup gives, so later changes to the list don't reach it.
        /// </summary>
        public void SetPickUpItem(List<Enum.InventoryType> itemsList, ModelType model)
        {
            items = new List<Enum.InventoryType>(itemsList);
            modelType = model;
        }
    }
}
