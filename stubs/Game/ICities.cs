// Stand-in for the game's modding interface (ICities), not the real one: only the members the
// mods use. The host in stubs/Host creates the extensions and hands in the game's side.
namespace ICities
{
    public interface IUserMod
    {
        string Name { get; }
        string Description { get; }
    }

    /// <summary>
    /// Only two modes exist here; the game's LoadMode also has values for the map, asset and theme
    /// editors.
    /// </summary>
    public enum LoadMode { NewGame, LoadGame }

    public abstract class LoadingExtensionBase
    {
        public virtual void OnLevelLoaded(LoadMode mode) { }
        public virtual void OnLevelUnloading() { }
    }

    public interface IAreas
    {
        int maxAreaCount { get; set; }
        int unlockedAreaCount { get; }
    }

    public abstract class AreasExtensionBase
    {
        public IAreas areaManager { get; private set; }

        public virtual void OnCreated(IAreas areas) { areaManager = areas; }

        public virtual int OnGetAreaPrice(uint ore, uint oil, uint forest, uint fertility, uint water, bool road, bool train, bool ship, bool plane, float landFlatness, int originalPrice)
        {
            return originalPrice;
        }
    }

    public interface ITerrain
    {
        float SampleTerrainHeight(float x, float z);
    }

    public abstract class TerrainExtensionBase
    {
        public virtual void OnCreated(ITerrain terrain) { }
    }

    public interface IChirper
    {
        void DestroyBuiltinChirper();
    }

    public interface IChirperMessage { }

    public interface IChirperExtension
    {
        void OnCreated(IChirper chirper);
        void OnReleased();
        void OnNewMessage(IChirperMessage message);
        void OnMessagesUpdated();
        void OnUpdate();
    }

    public abstract class ChirperExtensionBase : IChirperExtension
    {
        public virtual void OnCreated(IChirper chirper) { }
        public virtual void OnReleased() { }
        public virtual void OnNewMessage(IChirperMessage message) { }
        public virtual void OnMessagesUpdated() { }
        public virtual void OnUpdate() { }
    }

    public interface IManagers
    {
        IThreading threading { get; }
    }

    public interface IThreading
    {
        IManagers managers { get; }
        bool simulationPaused { get; }
        int simulationSpeed { get; }
    }

    public interface IThreadingExtension
    {
        void OnCreated(IThreading threading);
        void OnReleased();
        void OnUpdate(float realTimeDelta, float simulationTimeDelta);
        void OnBeforeSimulationTick();
        void OnBeforeSimulationFrame();
        void OnAfterSimulationFrame();
        void OnAfterSimulationTick();
    }

    public abstract class ThreadingExtensionBase : IThreadingExtension
    {
        public IManagers managers { get; private set; }

        public virtual void OnCreated(IThreading threading) { managers = threading.managers; }
        public virtual void OnReleased() { }
        public virtual void OnUpdate(float realTimeDelta, float simulationTimeDelta) { }
        public virtual void OnBeforeSimulationTick() { }
        public virtual void OnBeforeSimulationFrame() { }
        public virtual void OnAfterSimulationFrame() { }
        public virtual void OnAfterSimulationTick() { }
    }
}
