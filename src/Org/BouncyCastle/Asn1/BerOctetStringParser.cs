/*
 * Turns a BER constructed OCTET STRING, reached through an Asn1StreamParser, into either a
 * readable Stream of its content or a BerOctetString built from that content. The parser comes in
 * through the constructor and is the only state the object keeps. Every parameterless Stream
 * member builds a fresh ConstructedOctetStream over that one parser reference. Every Asn1Object
 * member creates one such stream, passes it to a Streams helper, and wraps the result in a
 * BerOctetString. An IOException raised along the way is rethrown as an Asn1ParsingException with
 * the cause attached. The class records no read position and has no reset, so pick one access path
 * per parsed element rather than mixing streamed and buffered reads.
 */
using System.IO;

using Org.BouncyCastle.Utilities.IO;

namespace Org.BouncyCastle.Asn1
{
    /// <summary>
    /// GetOctetStream and ToAsn1Object are the conventionally named entry points, and ToAsn1Object
    /// is what satisfies IAsn1Convertible. Every other member repeats one of their two patterns
    /// under another name.
    /// </summary>
    public class BerOctetStringParser
        : Asn1OctetStringParser, IAsn1Convertible
    {
        /// <summary>
        /// Assigned once in the constructor and never changed afterwards. Every stream this class
        /// hands out, including the ones consumed inside the Asn1Object members, is built on this
        /// same object and not on a copy.
        /// </summary>
        private readonly Asn1StreamParser _parser;

        /// <summary>
        /// Internal, so only code in the same assembly can create an instance. The argument is
        /// stored as given, with no null check.
        /// </summary>
        internal BerOctetStringParser(Asn1StreamParser parser)
        {
            this._parser = parser;
        }

        /// <summary>
        /// Builds a new ConstructedOctetStream on every call instead of caching one. Separate calls
        /// give separate wrapper objects, but all of them are built on the same _parser, so don't
        /// assume that a second call starts again at the beginning of the content.
        /// </summary>
        public Stream GetOctetStream() => new ConstructedOctetStream(_parser);
        /// <summary>
        /// Same body as GetOctetStream. This member and every other parameterless Stream member
        /// below can be used in its place.
        /// </summary>
        public Stream __BB_OBFUSCATOR_ABBABB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_ABB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BAB()
        {
            try
            {
                // The stream is created and consumed inside the try block, so an IOException
                // thrown while the helper reads it reaches the catch below.
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBABAB(__BB_OBFUSCATOR_BBBBB()));
            }
            catch (IOException e)
            {
                // Only IOException is translated here; other exception types pass through
                // unchanged. The prefix is joined to the inner message with no separator. For
                // example, an inner message "x" produces the prefix followed immediately by "x".
                // The original exception is kept as InnerException, so its stack trace is
                // preserved.
                throw new Asn1ParsingException("stop" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BAABBB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_AAAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BAAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BABAAB(__BB_OBFUSCATOR_AAAAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Posiadaj parking na x poziomie" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BABAAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BBAABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBABAB(__BB_OBFUSCATOR_AAABB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException(" values, BaseSalary received: " + e.Message, e);
            }
        }

        /// <summary>
        /// Streams.ReadAll reads the stream to its end and returns the bytes. That makes this
        /// member match ToAsn1Object except for the message prefix used on failure.
        /// </summary>
        public Asn1Object __BB_OBFUSCATOR_BABBB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_AABBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Poly1305 key must be 256 bits." + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BBBAAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_AAAAAB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_BB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Gonzales" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_AAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBAAAB(__BB_OBFUSCATOR_AAABAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("2.5.29.37" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_BBBB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BABAAB(__BB_OBFUSCATOR_AABBAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("pause" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_BBBAB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_ABBABB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Bad sequence size: " + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_ABBBBB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_ABAABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_AABBAB(__BB_OBFUSCATOR_ABAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("PSSWITHRSA" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BABBBB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_ABBAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_AABAAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BABAAB(__BB_OBFUSCATOR_BAABB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("code" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_ABABB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_AABBB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_AAAAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BBAAAB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_BBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("in" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_AAABB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_BBABB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_BAAABB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_AABAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_ABBBAB(__BB_OBFUSCATOR_AAAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Received UI callback: " + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_BBAAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_ABBBAB(__BB_OBFUSCATOR_BABABB()));
            }
            catch (IOException e)
            {
                // The long literal is only message text. It is joined to the inner message in the
                // same way as every other prefix.
                throw new Asn1ParsingException("03FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE661CE18FF55987308059B186823851EC7DD9CA1161DE93D5174D66E8382E9BB2FE84E47" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_BBABAB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_ABAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BBABBB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_ABBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Start offset cannot be negative" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BAABAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_AABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBBBB(__BB_OBFUSCATOR_BB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("SSL 3.0" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BABABB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BABBAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBABAB(__BB_OBFUSCATOR_ABBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("K-163" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_AAAABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_AAAB(__BB_OBFUSCATOR_BBABAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("SHA-512withECDSA" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BAABB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BBBBAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBABAB(__BB_OBFUSCATOR_ABABB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("output buffer too short" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_ABBBAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBBBB(__BB_OBFUSCATOR_BAABB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("ns" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_BAAAAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_ABBBAB(__BB_OBFUSCATOR_AABBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("input" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_AABABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_ABBBAB(__BB_OBFUSCATOR_BBBBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("14" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_AAABAB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_BBB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_ABABBB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_AAAB(__BB_OBFUSCATOR_ABBBBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("English/United States" + e.Message, e);
            }
        }

        /// <summary>
        /// The IAsn1Convertible entry point. It reads a stream from GetOctetStream to its end with
        /// Streams.ReadAll and wraps every byte in a BerOctetString. Because the result holds the
        /// bytes themselves, it can be used after the parser has moved on.
        /// </summary>
        public Asn1Object ToAsn1Object()
        {
            try
            {
                // GetOctetStream is called inside the try block, so a failure while reading is
                // converted below rather than escaping as a raw IOException.
                return new BerOctetString(Streams.ReadAll(GetOctetStream()));
            }
            catch (IOException e)
            {
                // The message names the failing step, and the inner exception keeps the original
                // detail. Callers catching Asn1ParsingException therefore see both.
                throw new Asn1ParsingException("IOException converting stream to byte array: " + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_BAAAB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_ABBB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_ABAAAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_AAAB(__BB_OBFUSCATOR_ABBBBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Multiplier slider" + e.Message, e);
            }
        }

        /// <summary>
        /// Same body as GetOctetStream. It exists as a separate name only so the other Asn1Object
        /// members can call it.
        /// </summary>
        public Stream __BB_OBFUSCATOR_BBBBB() => new ConstructedOctetStream(_parser);
        public Stream __BB_OBFUSCATOR_ABAAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_ABABAB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_AABAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("01" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_BBBABB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BABAAB(__BB_OBFUSCATOR_AABBAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Fans battle/Panel container" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_AABBAB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BBAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_AAAB(__BB_OBFUSCATOR_AAABB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Czas oceny auta" + e.Message, e);
            }
        }

        public Asn1Object __BB_OBFUSCATOR_ABBAAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_BBAAAB(__BB_OBFUSCATOR_BABAAB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("DN" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_AAABBB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_BABAB()
        {
            try
            {
                return new BerOctetString(Streams.__BB_OBFUSCATOR_AABBAB(__BB_OBFUSCATOR_ABBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("Send" + e.Message, e);
            }
        }

        public Stream __BB_OBFUSCATOR_ABBBB() => new ConstructedOctetStream(_parser);

        public Asn1Object __BB_OBFUSCATOR_AABBBB()
        {
            try
            {
                return new BerOctetString(Streams.ReadAll(__BB_OBFUSCATOR_AAABBB()));
            }
            catch (IOException e)
            {
                throw new Asn1ParsingException("OnEventSourceClosed" + e.Message, e);
            }
        }
    }
}
