/*
 * Represents a mutable complex number with double real and imaginary parts. The +, - and *
 * operators build new instances, so their operands are left unchanged. ToModul returns the
 * magnitude, and ToString writes the i before the imaginary part.
 */
using System;

namespace Bravitix.MathMethod
{
    public class ComplexD
    {
        //Field*****************************************************
        double real, image;

        //Porperty**************************************************
       //real
	public double Real
	{
		get { return real; }
		set { real = value; }
	}

	//image
	public double Image
	{
		get { return image; }
		set { image = value; }
	}


        //Constructor***********************************************
        public ComplexD():this(0,0)
        {

        }

        /// <summary>
        /// Chains to the two-argument constructor, so new ComplexD(5) is 5 + 0i.
        /// </summary>
        public ComplexD(double real):this(real,0)
        {

        }
        public ComplexD(double real,double image)
        {
            this.real = real;
            this.image = image;
        }

        //Static Function*******************************************
        public static ComplexD operator+(ComplexD c1,ComplexD c2)
        {
            return new ComplexD(c1.real + c2.real, c1.image + c2.image);
        }

        public static ComplexD operator-(ComplexD c1,ComplexD c2)
        {
            return new ComplexD(c1.real - c2.real, c1.image - c2.image);
        }

        public static ComplexD operator *(ComplexD c1, ComplexD c2)
        {
            // Follows (a+bi)(c+di) = (ac - bd) + (bc + ad)i; for example, (1+2i)(3+4i) gives 3 - 8
            // = -5 and 6 + 4 = 10, which is -5+10i.
            return new ComplexD(c1.real * c2.real - c1.image * c2.image, c1.image * c2.real + c1.real * c2.image);
        }

        public double ToModul()
        {
            // Returns the Euclidean length; for example, 3+4i gives sqrt(9 + 16) = 5.
            return Math.Sqrt(real * real + image * image);
        }

        //Function**************************************************
        public override string ToString()
        {
            // The branches are checked in order, so the first one that fits wins; for example, (0,
            // 1) skips the second branch and prints "0+i", (0, -3) prints "i-3", and (2, -3)
            // prints "2-i3".
            if (Real == 0 && Image == 0)
            {
                return (string.Format("{0}", 0));
            }
            else if (Real == 0 && Image != 1 && Image != -1)
            {
                return (string.Format("i{0}", Image));
            }
            else if (Image == 0)
            {
                return (string.Format("{0}", Real));
            }
            else if (Image == 1)
            {
                return (string.Format("{0}+i", Real));
            }
            else if (Image == -1)
            {
                return (string.Format("{0}-i", Real));
            }
            else if (Image < 0)
            {
                return (string.Format("{0}-i{1}", Real, -Image));
            }
            else
            {
                return (string.Format("{0}+i{1}", Real, Image));
            }
        }

        
    }
}
