/*
 * Supplies the name and description the game shows for this mod.
 */
using ICities;

namespace MovingSun
{

    public class MovingSunMod : IUserMod
    {
        public string Name
        {
            get { return "Moving Sun"; }
        }

        public string Description
        {
            get { return "Moves the sun slowly around your city."; }
        }
    }
}
