/*
 * Registers a mod through the ICities API. One class supplies the mod's displayed name and
 * description. The other is a chirper extension that destroys the built-in chirper as soon as it
 * is created.
 */
using ICities;

namespace ChirpyExterminatorMod
{
    public class ChirpyExterminatorMain : IUserMod
    {
        public string Name
        {
            get { return "Chirpy Exterminator"; }
        }

        public string Description
        {
            get { return "Gets rid of Chirpy, the bird we all love to hate."; }
        }
    }

    public class ChirpyExterminator : IChirperExtension
    {
        public void OnCreated(IChirper chirper)
        {
            chirper.DestroyBuiltinChirper();
        }

        /// <summary>
        /// These interface callbacks are left empty, so new messages and updates are ignored.
        /// </summary>
        public void OnReleased()
        {
        }

        public void OnNewMessage(IChirperMessage msg)
        {
        }

        public void OnMessagesUpdated()
        {
        }

        public void OnUpdate()
        {
        }
    }
}
