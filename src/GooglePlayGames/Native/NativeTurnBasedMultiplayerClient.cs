using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Native
{
    /// <summary>
    /// A Native implementation of the ITurnBasedMultiplayerClient
    /// </summary>
    public partial class NativeTurnBasedMultiplayerClient : ITurnBasedMultiplayerClient
    {
        /// <summary>
        /// Builds the action that hands a match to the given delegate once the user id is known,
        /// then releases the native match.
        /// </summary>
        private Action DeliverMatchToDelegate(Action<TurnBasedMatch, bool> matchDelegate,
                                              NativeTurnBasedMatch match, bool shouldAutoLaunch)
        {
            return () =>
            {
                // The user id is read when the action runs, not when it is built, so a sign-in
                // finished in between is seen.
                matchDelegate(match.AsTurnBasedMatch(mNativeClient.GetUserId()), shouldAutoLaunch);
                // ForgetMe comes after the delegate call, so the match must not be touched once
                // the delegate returns. A delegate that keeps data must take it from the
                // TurnBasedMatch copy.
                match.ForgetMe();
            };
        }

        /// <summary>
        /// Builds the action that takes a turn on the given match with the given data
        /// and pending participant, reporting the outcome to the callback.
        /// </summary>
        private Action<MultiplayerParticipant, NativeTurnBasedMatch> TakeTurnWithData(byte[] data,
                                                                                      Action<bool> callback)
        {
            return (pendingParticipant, foundMatch) =>
                mTurnBasedManager.TakeTurn(foundMatch, data, pendingParticipant,
                    (response) =>
                    {
                        // The callback gets exactly one call, true or false. On failure the status
                        // is only logged, and the callback sees no reason.
                        if (response.RequestSucceeded())
                        {
                            callback(true);
                        }
                        else
                        {
                            Logger.d("Taking turn failed: " + response.ResponseStatus());
                            callback(false);
                        }
                    });
        }

        /// <summary>
        /// Yields once if no user is signed in yet, then runs the given method.
        /// </summary>
        private IEnumerator WaitForLogin(Action method)
        {
            if (string.IsNullOrEmpty(mNativeClient.GetUserId()))
            {
                yield return null;
            }
            // The method runs even if the user id is still empty after the single frame; the wait
            // is one yield only, not a loop until sign-in.
            method.Invoke();
        }
    }
}
