/*
 * Wraps a Java token result object so C# code can call it. Each method forwards to InvokeCall on
 * the JavaObjWrapper base, passing a Java method name, a type signature string and an argument
 * array, and returns the value typed by the generic argument. Methods returning Status read the
 * call's result as an IntPtr and hand that pointer to a new Status. The constructor must receive
 * the Java object's pointer, because every call made by the methods goes through the base built
 * from it.
 */
using System;
using Google.Developers;
using Com.Google.Android.Gms.Common.Api;

namespace GooglePlayGames.Android
{
    /// <summary>
    /// Implementing Result lets instances be passed to code typed against that interface, while all
    /// Java access is delegated to the JavaObjWrapper base.
    /// </summary>
    internal class TokenResult : JavaObjWrapper, Result
    {
        public string CallString1()
        {
            // The first string is the name given to InvokeCall and the second its signature. The
            // empty object array supplies no arguments to the call.
            return base.InvokeCall<string>("Expected stream to be readable", "brainpoolP384r1", new object[0]);
        }
        public string CallString2()
        {
            // Unlike the call above, this one passes a one-element argument array whose single
            // entry is left null.
            return base.InvokeCall<string>(" - passed to distinguished name", "sect233k1", new object[1]);
        }
        public string CallString3()
        {
            return base.InvokeCall<string>("Northern Sotho", "Request timeout", new object[0]);
        }
        public Int32 CallInt1()
        {
            return base.InvokeCall<Int32>("Frame/Time", "Proxy returned - status code: ", new object[0]);
        }
        public Int32 getStatusCode()
        {
            // The signature "()I" declares a Java method that takes no arguments and returns int,
            // which matches the Int32 type argument of the call.
            return base.InvokeCall<Int32>("getStatusCode", "()I", new object[0]);
        }
        public Status CallStatus1()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("115792089237316195423570985008687907853073762908499243225378155805079068850323", "Error retrieving user, signing out", new object[0]);
            // Every Status-returning method here follows this pattern: it wraps the raw pointer
            // from the call in a Status instead of returning the IntPtr itself.
            return new Status(inst);
        }
        public Status CallStatus2()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("auth", "SHA-224withRSAandMGF1", new object[1]);
            return new Status(inst);
        }
        public Status CallStatus3()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("Ping - Request Finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}", ", ", new object[0]);
            return new Status(inst);
        }
        /// <summary>
        /// Takes the pointer of an existing Java object and passes it to the base, whose InvokeCall
        /// the other methods use to reach that object.
        /// </summary>
        public TokenResult(IntPtr A) : base(A)
        {
        }
        public Status CallStatus4()
        {
            IntPtr inst = base.InvokeCall<IntPtr>(" ", "MD2", new object[1]);
            return new Status(inst);
        }
        public string CallString4()
        {
            return base.InvokeCall<string>("obj", "Bad character in radix 8 string: ", new object[0]);
        }
        public string CallString5()
        {
            return base.InvokeCall<string>("is", "(Lcom/google/android/gms/common/api/ResultCallback;)V", new object[1]);
        }
        public string getIdToken()
        {
            // The signature "()Ljava/lang/String;" means a Java method with no arguments that
            // returns a String, which the call reads as a C# string.
            return base.InvokeCall<string>("getIdToken", "()Ljava/lang/String;", new object[0]);
        }
        public string CallString6()
        {
            return base.InvokeCall<string>(" ", "--", new object[0]);
        }
        public Status getStatus()
        {
            // The signature declares com.google.android.gms.common.api.Status as the Java return
            // type, so the result is read as an object reference (IntPtr) and then wrapped in the
            // C# Status type.
            IntPtr inst = base.InvokeCall<IntPtr>("getStatus", "()Lcom/google/android/gms/common/api/Status;", new object[0]);
            return new Status(inst);
        }
        public string getAuthCode()
        {
            // This has the same no-argument String call shape as getIdToken and differs only in
            // the Java method name.
            return base.InvokeCall<string>("getAuthCode", "()Ljava/lang/String;", new object[0]);
        }
        public Int32 CallInt2()
        {
            // This is an Int32 call like getStatusCode, but it passes a one-element argument array
            // instead of an empty one.
            return base.InvokeCall<Int32>("Transport - ", "-Wartość samochodu poziom", new object[1]);
        }
        public Status CallStatus5()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("even value of q", "dc", new object[1]);
            return new Status(inst);
        }
        public string CallString7()
        {
            return base.InvokeCall<string>("/Amount container/Amount ", "DESEDEMAC64WITHISO7816-4PADDING", new object[0]);
        }
        public string CallString8()
        {
            return base.InvokeCall<string>("HTTPConnection", "[", new object[0]);
        }
        public string CallString9()
        {
            return base.InvokeCall<string>("GostR3410-2001-CryptoPro-XchB", "underground_turn_3", new object[1]);
        }
        public string CallString10()
        {
            return base.InvokeCall<string>("Landroid/os/Parcelable$Creator;", "ar", new object[0]);
        }
        public string CallString11()
        {
            // This reuses the method name "getStatus" with a different signature string and reads
            // the result as a string, so it is a separate call from getStatus below.
            return base.InvokeCall<string>("getStatus", "y", new object[0]);
        }
        public Status CallStatus6()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("1.2.840.113549.1.9.1", "SHA1WITHRSAENCRYPTION", new object[0]);
            return new Status(inst);
        }
        public string CallString12()
        {
            return base.InvokeCall<string>("HTTP Update Delegator", "inconsistent k values", new object[1]);
        }
        public Int32 CallInt3()
        {
            return base.InvokeCall<Int32>("ar", "Received 'Open' packet while state is '", new object[0]);
        }
        public string CallString13()
        {
            return base.InvokeCall<string>("7fffffffffffffffffffffff7fffffffffff8000000000007ffffffffffc", "Young", new object[0]);
        }
        public string CallString14()
        {
            return base.InvokeCall<string>("malformed signature", "parameters", new object[1]);
        }
        public string CallString15()
        {
            // The signature string here describes a Java method that takes a GoogleApiClient and a
            // boolean and returns a PendingResult. The call reads its result as a string and
            // passes one null argument slot.
            return base.InvokeCall<string>("   ", "(Lcom/google/android/gms/common/api/GoogleApiClient;Z)Lcom/google/android/gms/common/api/PendingResult;", new object[1]);
        }
        public string CallString16()
        {
            return base.InvokeCall<string>("2", "2", new object[1]);
        }
        public Status CallStatus7()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("Crashlytics", "ECDSAWITHSHA512", new object[0]);
            return new Status(inst);
        }
        public Int32 CallInt4()
        {
            return base.InvokeCall<Int32>("powerupClicked", "Cancel the task", new object[1]);
        }
        public string CallString17()
        {
            return base.InvokeCall<string>("Dot", "octets", new object[1]);
        }
        public string CallString18()
        {
            return base.InvokeCall<string>("{0}-{1}/{2} (valid: {3})", "Cache-Control", new object[0]);
        }
        public string CallString19()
        {
            return base.InvokeCall<string>("Fast plane", "Text", new object[1]);
        }
        public string CallString20()
        {
            return base.InvokeCall<string>("too many length or distance symbols", "ar", new object[1]);
        }
        public string CallString21()
        {
            return base.InvokeCall<string>("DESede", "upgrade_name", new object[1]);
        }
        public Status CallStatus8()
        {
            IntPtr inst = base.InvokeCall<IntPtr>("Nick and date container", "Aktualny prestiż:", new object[1]);
            return new Status(inst);
        }
        public string getEmail()
        {
            // This forwards to the Java getEmail method with the same no-argument String signature
            // used by getIdToken and getAuthCode.
            return base.InvokeCall<string>("getEmail", "()Ljava/lang/String;", new object[0]);
        }
    }
}
