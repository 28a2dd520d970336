/*
 * Supplies the mod's name and description through the IUserMod interface.
 */
using ICities;
using UnityEngine;

namespace HideUI
{
    public class Mod : IUserMod
    {
        public string Name
        {
            get { return "HideUI"; }
        }

        public string Description
        {
            get { return "Toggle the game's UI on/ off"; }
        }
    }
}
