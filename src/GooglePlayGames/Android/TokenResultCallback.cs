/*
 * Adapts a result callback, closed over TokenResult, into a plain C# delegate that takes an int
 * and three strings. The constructor stores the delegate, and it is the only state the class has.
 * Each override that takes a TokenResult checks that the delegate is non-null, reads four values
 * from the result and passes them straight on. These overrides differ only in which accessors fill
 * the four slots. Every override that returns a string returns this.ToString(). No override keeps
 * the result or changes the stored delegate, so results can arrive in any order without affecting
 * each other.
 */
using System;
using Com.Google.Android.Gms.Common.Api;

namespace GooglePlayGames.Android
{
    /// <summary>
    /// Each TokenResult override reads from the result passed in and hands the values to the stored
    /// delegate. Nothing is cached between calls, so one result never influences the next.
    /// </summary>
    internal class TokenResultCallback : ResultCallbackProxy<TokenResult>
    {
        /// <summary>
        /// Only the constructor assigns this field. Whatever was passed in, including null,
        /// therefore decides the behaviour of every later forwarding call for the life of the
        /// object.
        /// </summary>
        private Action<int, string, string, string> callback;
        /// <summary>
        /// Each string-returning override in this class simply delegates to this.ToString(). They
        /// all yield identical text and carry no state of their own.
        /// </summary>
        public override string __BB_OBFUSCATOR_AABB() => this.ToString();
        /// <summary>
        /// The null check turns the call into a silent no-op when no delegate was supplied.
        /// Otherwise four values go to the delegate in its int, string, string, string order.
        /// Reordering the arguments changes what a handler sees in each position.
        /// </summary>
        public override void __BB_OBFUSCATOR_ABB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.__BB_OBFUSCATOR_ABBAAB(), result.getEmail(), result.__BB_OBFUSCATOR_BBBB());
            }
        }
        public override string __BB_OBFUSCATOR_BBBBB() => this.ToString();
        public override void __BB_OBFUSCATOR_BABB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.__BB_OBFUSCATOR_ABBAAB(), result.__BB_OBFUSCATOR_AAABB(), result.__BB_OBFUSCATOR_BBAB());
            }
        }
        public override string __BB_OBFUSCATOR_BB() => this.ToString();
        public override string __BB_OBFUSCATOR_BAABB() => this.ToString();
        public override void __BB_OBFUSCATOR_BBBBAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AABAB(), result.__BB_OBFUSCATOR_ABBAB(), result.__BB_OBFUSCATOR_ABAB(), result.__BB_OBFUSCATOR_BAAB());
            }
        }
        /// <summary>
        /// The lowercase toString forwards to the .NET ToString, so both spellings of string
        /// conversion give the same text.
        /// </summary>
        public override string toString() => this.ToString();
        public override string __BB_OBFUSCATOR_BAAAB() => this.ToString();
        public override string __BB_OBFUSCATOR_BAB() => this.ToString();
        public override string __BB_OBFUSCATOR_AABBAB() => this.ToString();
        public override void __BB_OBFUSCATOR_ABBB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AABAB(), result.__BB_OBFUSCATOR_BBBBB(), result.__BB_OBFUSCATOR_ABAB(), result.__BB_OBFUSCATOR_BABAAB());
            }
        }
        public override string __BB_OBFUSCATOR_AAAAAB() => this.ToString();
        public override void __BB_OBFUSCATOR_BBAAAB(TokenResult result) {
            if (this.callback != null) {
                // Status code, auth code and ID token keep the positions they have in OnResult.
                // The third slot, which OnResult fills with the email, comes from a different
                // accessor here.
                this.callback(result.getStatusCode(), result.getAuthCode(), result.__BB_OBFUSCATOR_ABBBB(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_ABAAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.__BB_OBFUSCATOR_AAAB(), result.getEmail(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_AABBB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AABAB(), result.__BB_OBFUSCATOR_ABAAB(), result.__BB_OBFUSCATOR_ABB(), result.__BB_OBFUSCATOR_BAAB());
            }
        }
        public override void __BB_OBFUSCATOR_BBAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.__BB_OBFUSCATOR_BABBB(), result.__BB_OBFUSCATOR_ABBBB(), result.__BB_OBFUSCATOR_BBAB());
            }
        }
        public override void __BB_OBFUSCATOR_AAB(TokenResult result) {
            if (this.callback != null) {
                // Status code and email sit in their OnResult positions. The second and fourth
                // slots come from other accessors rather than auth code and ID token.
                this.callback(result.getStatusCode(), result.__BB_OBFUSCATOR_BBBBB(), result.getEmail(), result.__BB_OBFUSCATOR_BABAAB());
            }
        }
        public override void __BB_OBFUSCATOR_BBABAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.getStatusCode(), result.__BB_OBFUSCATOR_BBAAAB(), result.__BB_OBFUSCATOR_ABAB(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_BABBB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.getStatusCode(), result.getAuthCode(), result.__BB_OBFUSCATOR_ABAB(), result.__BB_OBFUSCATOR_BAAB());
            }
        }
        public override void __BB_OBFUSCATOR_ABBAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.getStatusCode(), result.getAuthCode(), result.__BB_OBFUSCATOR_AAABB(), result.__BB_OBFUSCATOR_BAAB());
            }
        }
        public override void __BB_OBFUSCATOR_BBAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.__BB_OBFUSCATOR_BABBB(), result.__BB_OBFUSCATOR_BABB(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_ABBBB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_ABAAAB(), result.__BB_OBFUSCATOR_BBAAAB(), result.__BB_OBFUSCATOR_ABB(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_BABBAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.getAuthCode(), result.__BB_OBFUSCATOR_ABBBB(), result.getIdToken());
            }
        }
        public override string __BB_OBFUSCATOR_ABABAB() => this.ToString();
        public override string __BB_OBFUSCATOR_AAAB() => this.ToString();
        /// <summary>
        /// A null delegate is accepted and stored as is. The null checks in the forwarding
        /// overrides then make every result a no-op instead of raising a NullReferenceException.
        /// </summary>
        public TokenResultCallback(Action<int, string, string, string> callback) {
            this.callback = callback;
        }
        public override string __BB_OBFUSCATOR_ABAB() => this.ToString();
        /// <summary>
        /// Same null-guarded pattern as the overrides above. Only the accessors chosen for the four
        /// slots differ, so any edit to the delegate's signature must be made consistently in each
        /// of these overrides.
        /// </summary>
        public override void __BB_OBFUSCATOR_BBABB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AAAAB(), result.__BB_OBFUSCATOR_ABBAB(), result.__BB_OBFUSCATOR_ABAB(), result.__BB_OBFUSCATOR_BBAB());
            }
        }
        public override void __BB_OBFUSCATOR_BAAAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AABAB(), result.getAuthCode(), result.__BB_OBFUSCATOR_ABAB(), result.__BB_OBFUSCATOR_BAAB());
            }
        }
        public override void __BB_OBFUSCATOR_AABAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AAAAB(), result.__BB_OBFUSCATOR_ABAAB(), result.__BB_OBFUSCATOR_ABB(), result.__BB_OBFUSCATOR_BABAAB());
            }
        }
        public override void __BB_OBFUSCATOR_ABABB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AAAAB(), result.__BB_OBFUSCATOR_ABBAAB(), result.__BB_OBFUSCATOR_BAABB(), result.__BB_OBFUSCATOR_BBAB());
            }
        }
        public override void __BB_OBFUSCATOR_BBBAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.getStatusCode(), result.__BB_OBFUSCATOR_ABBAAB(), result.__BB_OBFUSCATOR_AABAAB(), result.__BB_OBFUSCATOR_BBAB());
            }
        }
        public override string __BB_OBFUSCATOR_BBB() => this.ToString();
        public override void __BB_OBFUSCATOR_AABAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AAAAB(), result.__BB_OBFUSCATOR_ABAAB(), result.__BB_OBFUSCATOR_ABAB(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_BABAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_BABAB(), result.__BB_OBFUSCATOR_AAAB(), result.__BB_OBFUSCATOR_BBABB(), result.__BB_OBFUSCATOR_BABAAB());
            }
        }
        public override string __BB_OBFUSCATOR_BBBAB() => this.ToString();
        public override void __BB_OBFUSCATOR_AAAAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_AAAAB(), result.getAuthCode(), result.__BB_OBFUSCATOR_BBABB(), result.getIdToken());
            }
        }
        public override void __BB_OBFUSCATOR_ABBBAB(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.__BB_OBFUSCATOR_ABAAAB(), result.__BB_OBFUSCATOR_BABBB(), result.__BB_OBFUSCATOR_BABB(), result.getIdToken());
            }
        }
        public override string __BB_OBFUSCATOR_AAABAB() => this.ToString();
        public override string __BB_OBFUSCATOR_BBBB() => this.ToString();
        public override string __BB_OBFUSCATOR_BABAB() => this.ToString();
        public override string __BB_OBFUSCATOR_ABBAAB() => this.ToString();
        public override string __BB_OBFUSCATOR_BAABAB() => this.ToString();
        public override string __BB_OBFUSCATOR_BAAB() => this.ToString();
        public override string __BB_OBFUSCATOR_ABAAB() => this.ToString();
        /// <summary>
        /// Forwards the named values in fixed order: status code first, then auth code, email and
        /// ID token. A handler written as (status, authCode, email, idToken) therefore lines up
        /// with it. The values are passed without validation, so a null or empty string from the
        /// result reaches the handler unchanged.
        /// </summary>
        public override void OnResult(TokenResult result) {
            if (this.callback != null) {
                this.callback(result.getStatusCode(), result.getAuthCode(), result.getEmail(), result.getIdToken());
            }
        }
        /// <summary>
        /// Like the other string overrides, this returns the same text as ToString. No override in
        /// this class builds a description of its own.
        /// </summary>
        public override string __BB_OBFUSCATOR_AAAABB() => this.ToString();
        public override string __BB_OBFUSCATOR_AAABB() => this.ToString();
    }
}
