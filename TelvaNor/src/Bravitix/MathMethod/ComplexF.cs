/*
 * Holds a single-precision complex number as a mutable real/imaginary pair and provides addition,
 * subtraction, multiplication, magnitude and a compact text form. Each operator builds a new
 * instance from the operands' fields and leaves both operands unchanged.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    /// <summary>
    /// 定义复数类
    /// </summary>
   public class ComplexF
    {
        /// <summary>
        /// 实数
        /// </summary>
        float _real=0.0f;
        public float Real { [MethodImpl(MethodImplOptions.NoInlining)] get { return _real; } [MethodImpl(MethodImplOptions.NoInlining)] set { _real = value; } }

        /// <summary>
        /// 虚数
        /// </summary>
        float _image = 0.0f;
        public float Image { [MethodImpl(MethodImplOptions.NoInlining)] get { return _image; } [MethodImpl(MethodImplOptions.NoInlining)] set { _image = value; } }

        /// <summary>
        /// The parameterless and one-argument constructors chain to the two-argument one, so a
        /// missing imaginary part, or both parts, default to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexF():this(0.0f,0.0f)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexF(float real):this(real, 0.0f)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexF(float real, float image)
        {
            _real = real;
            _image = image;
        }

        #region 常用运算
        /// <summary>
        /// ComplexF is a class, so a null operand throws NullReferenceException rather than being
        /// treated as zero; the same holds for the other operators.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ComplexF operator +(ComplexF c1, ComplexF c2)
        {
            return new ComplexF(c1._real + c2._real, c1._image + c2._image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ComplexF operator -(ComplexF c1, ComplexF c2)
        {
            return new ComplexF(c1._real - c2._real, c1._image - c2._image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ComplexF operator *(ComplexF c1, ComplexF c2)
        {
            // (a+bj)(c+dj) = (ac-bd) + (bc+ad)j; for example (1+2j)*(3+4j) gives -5+10j.
            return new ComplexF(c1._real*c2._real-c1._image*c2._image, c1._image*c2._real+c1._real*c2._image); 	
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float ToModul()
        {
            // Magnitude sqrt(re*re + im*im), computed in double and narrowed back to float; (3,4)
            // gives 5.
            return (float)Math.Sqrt(_real * _real + _image * _image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Zero prints as "0" whatever the sign of its zeros, since -0.0f == 0 is true.
            if (Real == 0 && Image == 0)
            {
                return $"{0}";
            }
            else if (Real == 0.0f && Image != 1.0f && Image != -1.0f)
            {
                return $"{Image}";
            }
            else if (Image == 0.0f)
            {
                return $"{Real}";
            }
            else if (Image == 1.0f)
            { 
                // A unit imaginary part drops the coefficient: (3,1) prints "3+j" and (3,-1)
                // prints "3-j".
                return $"{Real}" + "+" + "j";
            }
            else if (Image == -1.0f)
            { 
                return $"{Real}" + "-" + "j";
            }
            else if (Image < 0.0f)
            {
                // A negative imaginary part prints one minus sign followed by its magnitude, so
                // (3,-2) gives "3-2j" and not "3+-2j".
                return $"{Real}" + "-" + $"{-Image}" + "j";
            }
            return $"{Real}" + "+" + $"{Image}" + "j"; 
        } 
        #endregion


    }

}
