using System;

namespace JallaTra.Android
{
    /// <summary>
    /// Holds the event delegate types of the pool tabs.
    /// </summary>
    public class PlayerPool
    {
        public delegate void AddProjectionEventHandler(object sender, EventArgs e);

        public delegate void RemoveProjectionEventHandler(object sender, EventArgs e);
    }
}
