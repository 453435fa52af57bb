using System.Collections.Generic;

namespace DarkForest
{
    /// <summary>
    /// First in, first out queue of event codes, such as the menu clicks that MenuController
    /// queues as 8000 + button code, for the game loop to take in turn.
    /// </summary>
    public class EventQue
    {
        Queue<int> items = new Queue<int>();

        public void AddItem(int item)
        {
            items.Enqueue(item);
        }

        /// <summary>
        /// Takes the oldest item off the queue; -1 when the queue is empty.
        /// </summary>
        public int GetItem()
        {
            if (items.Count == 0)
            {
                return -1;
            }

            return items.Dequeue();
        }
    }
}
