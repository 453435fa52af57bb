/*
 * Models one map tile: where it is drawn and how it is turned, a numeric tile code that sets its
 * team and starting health, and per-tile state such as cash, trap, occupancy, bed owner and
 * selection flags. Writing the code through IsCode works out team, cash and health again. The main
 * constructor runs that setter first and then applies its team string, so the string has the final
 * say on team. The eight public neighbour links are left null for outside code to connect.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DarkForest
{
    /// <summary>
    /// Tile code, team and health are linked through the IsCode setter, so a change of code can
    /// also change team, cash and health.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// Only the IsCode setter writes this field, and each write also resets health.
        /// </summary>
        int tileType;
        bool isRendered;
        bool isSelected;
        bool isLocked;

        /// <summary>
        /// modelRotation.X stays at -1.57 from the constructor; only Y changes later. worldMatrix
        /// is a cached result and must be rebuilt whenever position or rotation changes, which the
        /// constructor and setRotation both do.
        /// </summary>
        Vector3 modelPosition;
        Vector2 modelRotation;
        Matrix worldMatrix;

        int team;
        bool workerAssigned;
        int goalDistance;

        /// <summary>
        /// Starts null in the main constructor; nothing in this class reads or sets it after that.
        /// </summary>
        public Node lastNode;
        /// <summary>
        /// FormatHealth sets health from the tile code, and SetHealth then adjusts it; IsCash caps
        /// cash.
        /// </summary>
        int health, cash;

        CharacterData bedOwner;
        Trap trap;

        bool occupied, enemySelected, check;

        /// <summary>
        /// The main constructor sets all eight links to null, and this class never connects them.
        /// </summary>
        public Node North;
        public Node South;
        public Node East;
        public Node West;
        public Node NorthEast;
        public Node NorthWest;
        public Node SouthEast;
        public Node SouthWest;

        /// <summary>
        /// Inializes new node object
        /// </summary>
        /// <param name="pos">Location of tile</param>
        /// <param name="type">Tile type</param>
        /// <param name="rot">Tile rotation</param>
        /// <param name="t">Team owning the tile</param>
        public Node(Vector3 pos, int type, string rot, string t)
        {
            check = false;
            enemySelected = false;
            occupied = false;
            trap = null;
            cash = 0;
            // This goes through the IsCode setter, which sets health and may set team; the team
            // set there is replaced below by the value from t.
            IsCode = type;
            lastNode = null;
            modelPosition = pos;
            isRendered = false;
            isSelected = false;
            // An X angle of -1.57 turns every tile about the X axis. Y starts at 0, and the rot
            // string below may replace it.
            modelRotation = new Vector2(-1.57f, 0.0f);
            workerAssigned = false;
            goalDistance = 0;
            FormatHealth();

            // Only these exact strings are recognised; any other text, such as "1.570", leaves Y
            // at 0.
            if (rot == "1.57")
            {
                modelRotation.Y = 1.57f;
            }

            else if (rot == "3.14")
            {
                modelRotation.Y = 3.14f;
            }

            else if (rot == "4.71" || rot == "-1.57")
            {
                // Both "4.71" and "-1.57" end up as 4.71, the same quarter turn measured the other
                // way round.
                modelRotation.Y = 4.71f;
            }

            // Any value other than "1" or "2", null included, gives team 0 and replaces whatever
            // team IsCode set.
            if (t =="1")
            {
                team = 1 ;
            }

            else if (t == "2")
            {
                team = 2;
            }

            else
            {
                team = 0;
            }

            // This must come after the rotation is settled, because the matrix stores a snapshot
            // of it.
            CalculateWorldMatrix();
            isLocked = false;

            SouthWest = null;
            North = South = East = West = NorthEast = NorthWest = SouthEast = null;
        }

        public bool IsCheck
        {
            get { return check; }
            set { check = value; }
        }

        public bool IsEnemySelected
        {
            get { return enemySelected; }
            set { enemySelected = value; }
        }

        public bool IsOccupied
        {
            get { return occupied; }
            set { occupied = value; }
        }

        public Trap isTrapCode
        {
            get { return trap; }
            set { trap = value; }
        }

        public CharacterData IsBedOwner
        {
            get { return bedOwner; }
            set { bedOwner = value; }
        }

        /// <summary>
        /// Adjusts the health of a node and returns a bool to identify whether it is alive or not
        /// </summary>
        public bool SetHealth(int changeBy)
        {
            // Health has no lower or upper bound. For example, health 2 with changeBy -3 becomes
            // -1 and the method returns false; a later positive change can bring it back above
            // zero.
            health += changeBy;

            if (health <= 0)
            {
                return false;
            }

            return true;
        }

        private void FormatHealth()
        {
            // Codes 9009 to 9032 start at 2, codes 9033 to 9056 at 299, and every other code at 1.
            // The 299 ranges are the same as IsCode's team ranges: 9033 to 9044 for team 1 and
            // 9045 to 9056 for team 2.
            if(tileType >= 9009 && tileType <= 9020)
            {
                health = 2;
            }
            else if(tileType >= 9021 && tileType <= 9032)
            {
                health = 2;
            }
            else if(tileType >= 9033 && tileType <= 9044)
            {
                health = 299;
            }
            else if(tileType >= 9045 && tileType <= 9056)
            {
                health = 299;
            }
            else
            {
                health = 1;
            }
        }

        public bool GetWorkerAssigned()
        {
            return workerAssigned;
        }

        public void SetWorkerAssigned(bool worker)
        {
            workerAssigned = worker;
        }

        /// <summary>
        /// Every field keeps its default: tile code 0, team 0, health 0, null neighbours and an
        /// all-zero world matrix, since CalculateWorldMatrix does not run here.
        /// </summary>
        public Node()
        {
        }

        public int IsGoalDistance
        {
            set { goalDistance = value; }
            get { return goalDistance; }
        }

        public int IsCash
        {
            get { return cash; }
            // Only values above 3000 are capped, and only when the code is not 9087. For example,
            // 4500 becomes 3000 on other tiles but stays 4500 on a 9087 tile. Negative values are
            // stored as they are.
            set
            {
                cash = value;

                if (cash > 3000 && tileType != 9087)
                {
                    cash = 3000;
                }
            }
        }

        public bool IsLock
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        public int IsTeam
        {
            set { team = value; }
            get { return team; }
        }

        /// <summary>
        /// Calculates the worldspace matrix
        /// </summary>
        private void CalculateWorldMatrix()
        {
            // Under XNA's row-vector order, the tile turns about X, then about Y, then moves to
            // its position; the Z rotation of 0 has no effect.
            worldMatrix = Matrix.CreateRotationX(modelRotation.X) *
                          Matrix.CreateRotationY(modelRotation.Y) *
                          Matrix.CreateRotationZ(0.0f) *
                          Matrix.CreateTranslation(modelPosition);
        }

        /// <summary>
        /// Returns the worldspace matrix
        /// </summary>
        public Matrix GetWorldMartix()
        {
            return worldMatrix;
        }

        /// <summary>
        /// Returns the position of the node
        /// </summary>
        public Vector3 GetPosition()
        {
            return modelPosition;
        }

        /// <summary>
        /// Returns the rotation of the node
        /// </summary>
        public Vector2 GetRotation()
        {
            // Vector2 is a struct, so the caller gets a copy and changing it does not affect the
            // node; use setRotation to change the angle.
            return modelRotation;
        }

        public int CreateTrapCode()
        {
            // Returns -1 when there is no trap, 5 for a trap with model ID 5 or 6 while
            // GetPreActive is false, and 1 for every other trap.
            if(trap == null)
            {
                return -1;
            }

            if(trap.GetModelID() == 5 || trap.GetModelID() == 6)
            {
                if(trap.GetPreActive() == false)
                {
                    return 5;
                }
            }

            return 1;
        }

        public int IsCode
        {
            set 
            { 
                // 9088 and 9089 both become 9088.
                if (value == 9088 || value == 9089) 
                {
                    value = 9088;
                }

                // When the tile stops being a 9074 tile, the occupied flag is cleared. The check
                // reads the old code before it is replaced.
                if (tileType == 9074)
                {
                    IsOccupied = false; 
                }

                tileType = value;

                // Codes outside these three cases keep the current team.
                if (tileType == 9059 || (tileType >= 9033 && tileType <= 9044))
                {
                    team = 1;
                }

                else if (tileType == 9058 || (tileType >= 9045 && tileType <= 9056))
                {
                    team = 2;
                }

                else if (tileType == 9057)
                {
                    team = 0;
                }

                // Changing to code 9077 or 9082 sets the tile's cash to 0 through IsCash.
                if (tileType == 9077 || tileType == 9082)
                {
                    IsCash = 0;
                }

                // Health resets to the new code's starting value on every write, even when the
                // code has not changed.
                FormatHealth();
            }

            get { return tileType; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public bool IsRendered
        {
            get { return isRendered; }
            set { isRendered = value; }
        }

        /// <summary>
        /// Only the Y angle changes, and the cached world matrix is rebuilt straight away so that
        /// GetWorldMartix stays current.
        /// </summary>
        public void setRotation(float rot)
        {
            modelRotation.Y = rot;
            CalculateWorldMatrix();
        }
    }
}
