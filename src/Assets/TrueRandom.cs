/*
 * Draws four bytes from a cryptographic generator and folds them into a non-negative integer below
 * rangeMax, returning 0 when rangeMax is zero or negative.
 */
using System.Security.Cryptography;
using UnityEngine;

public class TrueRandom : MonoBehaviour
{

    public static int GetRandom(int rangeMax)  // 返回值 >= 0 && < 进来的数值
    {
        int value = 0;

        if (rangeMax <= 0)
        {
            value = 0;
        }
        else
        {
            byte[] randomNumber = new byte[4];
            RandomNumberGenerator rng = new RNGCryptoServiceProvider();
            rng.GetBytes(randomNumber);
            rng.Dispose();

            value = System.BitConverter.ToInt32(randomNumber, 0);

            value %= rangeMax;

            // The remainder keeps the sign of the raw value, so flipping it gives 0 to rangeMax-1.
            if (value < 0)
            {
                value = -value;
            }
        }

        return value;
    }
}
