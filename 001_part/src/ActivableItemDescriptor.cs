using UnityEngine;


/// <summary>
/// Base class for items that can be activated
/// </summary>
	internal class ActivableItemDescriptor : ItemDescriptor
    {
        public ActivableItemDescriptor(ItemCategory category, ItemSize size) : base(category, size)
        {
        }

        /// <summary>
        /// Always true for every instance, overriding whatever the base class reports.
        /// </summary>
        public override bool isActivable
        {
            get
            {
                return true;
            }
        }
    }
