/*
 * Hands out bytes from one shared, lazily created table of 500 random bytes, returning them in
 * order and repeating the sequence after every 500 calls.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace DarkForest
{
    class Randomiser
    {
        static Randomiser instance;        
        int currentSeed;
        byte[] rndSeed = new byte[500];

        Randomiser()
        {
            Random r = new Random();
            r.NextBytes(rndSeed);
            // Starting at -1 makes the first GetSeed call return index 0.
            currentSeed = - 1;
        }
        public static Randomiser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Randomiser();
                }
                return instance;
            }
        }
        public byte GetSeed()
        {
            currentSeed++;
            // After index 499 the counter wraps back to 0.
            if(currentSeed > rndSeed.Length -1)
            {
                currentSeed = 0;
            }
            return rndSeed[currentSeed];
        }
    }
}
