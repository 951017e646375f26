using System;
using System.Drawing;
using GallaTor.Extensions;

namespace GallaTor.Common
{
    /// <summary>
    /// Converts pixel measures taken at a given DPI into PDF points, at 72 points per inch.
    /// </summary>
    public static class Graphisme
    {
        // '' <summary>
        // '' A partir de chaînes de caractères, on construit une bitmap (avec sans doute DrawString)
        // '' Si on dessine le bitmap, on utilise une échelle 1:1
        // '' Mais si on imprime (et donc on dessine au final), on utilise bien souvent un coef d'échelle au DPI de l'imprimante
        // '' d'où une taille réduite de plusieurs fois voire beaucoup.

        // '' L'idée, seul moyen d'avoir une taille valide à l'imprimante (donc d'avoir notre bitmap rescalable) est de travailler
        // '' en point et donc d'avoir la taille adéquate dès le départ.

        // '' Ce module mathématique ne sert pas à convertir de l'argent. Vraiement pas. Je crois pas non plus qu'il ai beaucoup vocation
        // '' à vous servir dans votre vie sauf si la raison vous appelle à choisir de travailler à l'échelle graphique.

        // '' Pour ce genre d'opération, il prend une knstance de rectangle et la convertit en point

        // '' </summary>
        // '' <param name="value">Instance de Rectangle à convertir</Param>
        // '' <param name="dpiResolution">Résolution DPI de l'instance Graphics (sans doute un bitmap) obtenue par l'appel de Graphics.DpiY</param>
        // '' <returns></returns>
        // '' <remarks></remarks>
        public static Point ConvertPixelToPoints(Point value, float dpiResolution)
        {
            Point objRetour = new()
            {
                X = ConvertPixelToPoints(value.X, dpiResolution),
                Y = ConvertPixelToPoints(value.Y, dpiResolution)
            };

            return objRetour;
        }

        /// <summary>
        /// Keeps fractions: (100, 10) at 96 DPI gives (75, 7.5).
        /// </summary>
        public static PointF ConvertPixelToPoints(PointF value, float dpiResolution)
        {
            PointF objRetour = new()
            {
                X = ConvertPixelToPoints(value.X, dpiResolution),
                Y = ConvertPixelToPoints(value.Y, dpiResolution)
            };

            return objRetour;
        }

        /// <summary>
        /// Each field is rounded on its own, so the rounded right edge can differ from the
        /// converted original right edge by one point.
        /// </summary>
        public static Rectangle ConvertPixelToPoints(Rectangle value, float dpiResolution)
        {
            Rectangle objRetour = new()
            {
                X = ConvertPixelToPoints(value.X, dpiResolution),
                Y = ConvertPixelToPoints(value.Y, dpiResolution),
                Width = ConvertPixelToPoints(value.Width, dpiResolution),
                Height = ConvertPixelToPoints(value.Height, dpiResolution)
            };

            return objRetour;
        }

        public static RectangleF ConvertPixelToPoints(RectangleF value, float dpiResolution)
        {
            RectangleF objRetour = new()
            {
                X = ConvertPixelToPoints(value.X, dpiResolution),
                Y = ConvertPixelToPoints(value.Y, dpiResolution),
                Width = ConvertPixelToPoints(value.Width, dpiResolution),
                Height = ConvertPixelToPoints(value.Height, dpiResolution)
            };

            return objRetour;
        }

        public static Size ConvertPixelToPoints(Size value, float dpiResolution)
        {
            Size objRetour = new()
            {
                Width = ConvertPixelToPoints(value.Width, dpiResolution),
                Height = ConvertPixelToPoints(value.Height, dpiResolution)
            };

            return objRetour;
        }

        public static SizeF ConvertPixelToPoints(SizeF value, float dpiResolution)
        {
            SizeF objRetour = new()
            {
                Width = ConvertPixelToPoints(value.Width, dpiResolution),
                Height = ConvertPixelToPoints(value.Height, dpiResolution)
            };

            return objRetour;
        }

        /// <summary>
        /// Converts in place: the caller's array is overwritten and the same instance is returned.
        /// </summary>
        public static Point[] ConvertPixelToPoints(Point[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);
            
            for (int i = 0, loopTo = value.Length - 1; i <= loopTo; i++)
            {
                // Point is a struct, so it is copied out, changed and written back. Changing
                // value[i].X directly would be lost.
                Point ptPix = value[i];
                ptPix.X = ConvertPixelToPoints(ptPix.X, dpiResolution);
                ptPix.Y = ConvertPixelToPoints(ptPix.Y, dpiResolution);
                value[i] = ptPix;
            }

            return value;
        }

        /// <summary>
        /// Converts in place, overwriting and returning the caller's array.
        /// </summary>
        public static PointF[] ConvertPixelToPoints(PointF[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);

            for (int i = 0, loopTo = value.Length - 1; i <= loopTo; i++)
            {
                PointF ptPix = value[i];
                ptPix.X = ConvertPixelToPoints(ptPix.X, dpiResolution);
                ptPix.Y = ConvertPixelToPoints(ptPix.Y, dpiResolution);
                value[i] = ptPix;
            }

            return value;
        }

        /// <summary>
        /// Converts in place. Each rectangle is copied out, converted field by field and stored
        /// back.
        /// </summary>
        public static Rectangle[] ConvertPixelToPoints(Rectangle[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);
            
            for (int i = 0, loopTo = value.Length - 1; i <= loopTo; i++)
            {
                Rectangle rectPix = value[i];
                rectPix.X = ConvertPixelToPoints(rectPix.X, dpiResolution);
                rectPix.Y = ConvertPixelToPoints(rectPix.Y, dpiResolution);
                rectPix.Width = ConvertPixelToPoints(rectPix.Width, dpiResolution);
                rectPix.Height = ConvertPixelToPoints(rectPix.Height, dpiResolution);
                value[i] = rectPix;
            }

            return value;
        }

        /// <summary>
        /// Converts in place, keeping fractional points.
        /// </summary>
        public static RectangleF[] ConvertPixelToPoints(RectangleF[] value, float dpiResolution)
        {
            ArgumentNullException.ThrowIfNull(value);
            
            for (int i = 0, loopTo = value.Length - 1; i <= loopTo; i++)
            {
                RectangleF rectPix = value[i];
                rectPix.X = ConvertPixelToPoints(rectPix.X, dpiResolution);
                rectPix.Y = ConvertPixelToPoints(rectPix.Y, dpiResolution);
                rectPix.Width = ConvertPixelToPoints(rectPix.Width, dpiResolution);
                rectPix.Height = ConvertPixelToPoints(rectPix.Height, dpiResolution);
                value[i] = rectPix;
            }

            return value;
        }

        /// <summary>
        /// points = pixels / dpi × 72. For example, 150 px at 300 DPI gives 36 pt. A DPI of zero
        /// gives infinity or NaN rather than an exception.
        /// </summary>
        private static float ConvertPixelToPoints(float value, float dpiResolution)
        {
            float objRetour;

            // on spécifie la valeur en point relative à la résolution de l'écran pour obtenir
            // une taille conforme à celle de la HTML_9P2_DocumentBD

            objRetour = value / dpiResolution * 72f; // il y a 1 pouce pour 72 point (puissance de Pao mode de fonctionnement...)

            return objRetour;
        }

        /// <summary>
        /// Convert.ToInt32 rounds halves to even: 10 px at 96 DPI is 7.5 and gives 8, while 3.5
        /// would give 4 and 2.5 would give 2. An infinite or NaN result throws OverflowException.
        /// </summary>
        private static int ConvertPixelToPoints(int value, float dpiResolution)
        {
            float objRetour = ConvertPixelToPoints(value.ToSingle(), dpiResolution);
            return Convert.ToInt32(objRetour);
        }
    }
}
