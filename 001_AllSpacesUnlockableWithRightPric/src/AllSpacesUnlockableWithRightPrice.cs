/*
 * Registers the mod with the game through the ICities IUserMod interface, supplying a fixed name
 * and description; the constructor, OnLoad and OnUnload do nothing.
 */
using ICities;

namespace AllSpacesUnlockableWithRightPrice
{
    public class AllSpacesUnlockableWithRightPrice : IUserMod
    {
        public AllSpacesUnlockableWithRightPrice() { }

        public void OnLoad() { }

        public void OnUnload() { }

        public string Name
        {
            get
            {
                return "25 Spaces W/ Right Price";
            }
        }

        public string Description
        {
            get
            {
                return "Can unlock the full map, the block price rises when unlocking the map.";
            }
        }
    }
}
