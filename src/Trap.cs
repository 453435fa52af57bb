namespace DarkForest
{
    /// <summary>
    /// A trap laid on a board tile, read by Node.CreateTrapCode.
    /// </summary>
    public class Trap
    {
        int modelID;
        bool preActive;

        public Trap(int model, bool pre)
        {
            modelID = model;
            preActive = pre;
        }

        public int GetModelID()
        {
            return modelID;
        }

        public bool GetPreActive()
        {
            return preActive;
        }
    }
}
