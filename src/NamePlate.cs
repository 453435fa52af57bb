/*
 * Holds the textures, source rectangles, position and BasicEffect that a renderer reads to draw a
 * name plate with a number or face image and a bar filled by percentage; it does no drawing
 * itself. The constructor needs a graphics device that already exists, and the texture getters
 * return null until SetTextures has run. The position offset methods add to the stored position,
 * so assign isPosition before applying them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace DarkForest
{
    class NamePlate
    {
        Texture2D backGroundTexture;
        Texture2D experianceTexture;
        Texture2D healthTexture;
        Texture2D levelNumberTexture;

        float imageDimentionsWidth;
        float imageDimentionsHeight;

        Vector3 position;

        BasicEffect basicEffect;

        /// <summary>
        /// Width stays at 20; only Height changes, through SetPercentage, between 0 and the full
        /// 20.
        /// </summary>
        Rectangle percentDrawFaceSize;
        /// <summary>
        /// Selects one 10 by 14 cell of the numbers texture; Y is always 0, so the cells lie side
        /// by side in a single row.
        /// </summary>
        Rectangle numberSource;
        
        public NamePlate(GraphicsDeviceManager graphics)
        {
            imageDimentionsWidth = 20f;
            imageDimentionsHeight = 20f;


            percentDrawFaceSize = new Rectangle();
            percentDrawFaceSize.Height = (int)imageDimentionsHeight;
            percentDrawFaceSize.Width = (int)imageDimentionsWidth;

            numberSource.X = 0;
            numberSource.Y = 0;
            numberSource.Width = 10;
            numberSource.Height = 14;
            
            position = new Vector3(0, 0, 0);
            basicEffect = new BasicEffect(graphics.GraphicsDevice);

            SetEffect();
        }
        /// <summary>
        /// Both texture sampling and per-vertex colour are enabled, so vertices drawn with this
        /// effect need texture coordinates and colours.
        /// </summary>
        private void SetEffect()
        {
            basicEffect.TextureEnabled = true;
            basicEffect.VertexColorEnabled = true;
        }
        public Texture2D GetLeveNumbers()
        {
            return levelNumberTexture;
        }
        public void SetPercentage(float percent)
        {
            if(percent > 100)
            {
                percent = 100;
            }

            // Any positive percent gets a 2-pixel floor and the other 18 pixels scale with it,
            // then truncate: 50 gives 0.18*50+2 = 11, 100 gives 20, 0.1 gives 2, while zero or
            // negative gives 0.
            if(percent > 0 )
            {
                percentDrawFaceSize.Height = (int)(((imageDimentionsHeight - 2) / 100) * percent + 2f);
            }
            else
            {
                percentDrawFaceSize.Height = 0;
            }
            
        }
        public void SetTextures(Texture2D mainImage, Texture2D healthBar, Texture2D experianceBar, Texture2D numbers)
        {
            backGroundTexture = mainImage;
            healthTexture = healthBar;
            experianceTexture = experianceBar;
            levelNumberTexture = numbers;
        }
        public Vector3 isPosition
        {
            set{position = value;}
            get { return position; }
        }
        public Texture2D GetBackgroundImage()
        {
            return backGroundTexture;
        }
        public Texture2D GetHealthImage()
        {
            return healthTexture;
        }
        public Rectangle GetNumberSourceRect()
        {
            return numberSource;
        }
        public void SetNumberSourceRect(int level, bool happy)
        {
            if(!happy)
            {
                numberSource.X = 90; //unhappy face is the last in the apl
            }
            else
            {
                // Level 1 maps to X 0 and level 3 to X 20, while the unhappy case uses X 90, the
                // tenth cell.
                numberSource.X = (level - 1) * numberSource.Width;
            }
        }
        public Texture2D GetExperianceImage()
        {
            return experianceTexture;
        }

        public Rectangle GetFrontDrawRect()
        {
            return percentDrawFaceSize;
        }
        public BasicEffect GetEffect()
        {
            return basicEffect;
        }
        /// <summary>
        /// Adds to Y rather than replacing it, so repeated calls accumulate until isPosition is set
        /// again.
        /// </summary>
        public void SetHeightOffset(float height)
        {
            position.Y += height;
        }
        /// <summary>
        /// Each call shifts X left by half the width, 10 units, so calling twice moves it 20.
        /// </summary>
        public void SetRotationOffset()
        {
            position.X -= imageDimentionsWidth / 2; //Rotation of the box set the X so it's correctly aligned
        }
    }
}
