/*
 * Draws random DSA nonces k: Init stores the order q and random source, which each later NextK
 * call uses to pick k from 1 to q-1.
 */
using System;

using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;

namespace Org.BouncyCastle.Crypto.Signers
{
    public class RandomDsaKCalculator
        : IDsaKCalculator
    {
        private BigInteger q;
        private SecureRandom random;

        public RandomDsaKCalculator()
        {
        }

        public virtual void Init(Org.BouncyCastle.Math.BigInteger q, Org.BouncyCastle.Security.SecureRandom random)
        {
            this.q = q;
            this.random = random;
        }

        public virtual void Init(Org.BouncyCastle.Math.BigInteger n, Org.BouncyCastle.Math.BigInteger d, byte[] message)
        {
            // Only the random overload is supported; a key and message cannot seed k here.
            throw new System.InvalidOperationException("Operation not supported");
        }

        public virtual bool IsDeterministic
        {
            get { return false; }
        }

        public virtual Org.BouncyCastle.Math.BigInteger NextK()
        {
            int num = q.BitLength;
            Org.BouncyCastle.Math.BigInteger bigInteger;
            // Redraws num-bit values that are zero or at least q; for q = 11 (4 bits), draws of 0
            // and 11 to 15 repeat.
            do
            {
                bigInteger = new Org.BouncyCastle.Math.BigInteger(num, (System.Random)random);
            }
            while (bigInteger.SignValue < 1 || bigInteger.CompareTo(q) >= 0);
            return bigInteger;
        }
    }
}
