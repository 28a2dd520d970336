/*
 * Raises the unlockable area limit to 25 when the extension is created, and scales each block's
 * price by the number of areas already unlocked once that number passes nine.
 */
using ICities;

namespace AllSpacesUnlockableWithRightPrice
{
    public class AllSpacesUnlockableWithRightPriceAreas : AreasExtensionBase
    {
        public AllSpacesUnlockableWithRightPriceAreas() { }

        public override void OnCreated(IAreas areas)
        {
            base.OnCreated(areas);

            areas.maxAreaCount = 25;
        }

        public override int OnGetAreaPrice(uint ore, uint oil, uint forest, uint fertility, uint water, bool road, bool train, bool ship, bool plane, float landFlatness, int originalPrice)
        {
            int block = base.OnGetAreaPrice(ore, oil, forest, fertility, water, road, train, ship, plane, landFlatness, originalPrice);
            if (areaManager.unlockedAreaCount > 9)
            {
                // Division happens before multiplication, so the remainder is dropped: a base
                // price of 100 with 12 areas unlocked gives 100/9=11, then 11*12=132.
                return block / 9 * areaManager.unlockedAreaCount;
            }
            else
            {
                return block;
            }
        }
    }
}
