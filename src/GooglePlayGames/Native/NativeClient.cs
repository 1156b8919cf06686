/*
 * Small state holders nested in NativeClient capture a callback together with its arguments, so
 * the callback can be run later through a parameterless method. FriendsLoadState turns the status
 * of a friends load into a stored player list and a true or false result, delivered on the game
 * thread. bm passes fetch responses to its NativeClient along with its stored uint.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.OurUtils;
using System;
using System.Collections.Generic;


namespace GooglePlayGames.Native
{
    public partial class NativeClient : IPlayGamesClient
    {
        private sealed partial class bj<T>
        {
            internal void InvokeCallback()
            {
                Logger.d("Invoking user callback on game thread");
                A(B);
            }
        }

        private sealed class InvitationCallbackState
        {
            internal Action<Invitation, bool> callback;
            internal Invitation invitation;
            internal bool shouldAutoAccept;

            /// <summary>
            /// The invitation and auto-accept flag are kept as fields, so Invoke alone can be
            /// handed on as a parameterless delegate.
            /// </summary>
            internal void Invoke()
            {
                callback(invitation, shouldAutoAccept);
            }
        }

        private sealed class FriendsLoadState
        {
            internal Action<bool> callback;
            internal NativeClient client;

            internal void InvokeSuccess()
            {
                callback(true);
            }

            internal void InvokeFailure()
            {
                callback(false);
            }

            internal void ReportFailure()
            {
                callback(false);
            }

            internal void OnFriendsLoaded(ResponseStatus status, List<Player> players)
            {
                // SuccessWithStale counts as success here, so stale players are stored and true is
                // reported.
                if (status == ResponseStatus.Success || status == ResponseStatus.SuccessWithStale)
                {
                    client.ABBB = players;
                    // Both branches post the callback through RunOnGameThread, so the caller's
                    // Action runs on the game thread rather than the thread that delivered the
                    // response.
                    PlayGamesHelperObject.RunOnGameThread(() => callback(true));
                }
                else
                {
                    // On any other status ABBB is reset to an empty list, so the players from an
                    // earlier load are not kept after a failure.
                    client.ABBB = new List<Player>();
                    Logger.e("Got " + status + " loading friends");
                    PlayGamesHelperObject.RunOnGameThread(InvokeFailure);
                }
            }
        }

        private sealed partial class bm
        {
            internal uint A;
            internal NativeClient B;

            internal void OnAchievementsFetched(AchievementManager.FetchAllResponse response)
            {
                // A is passed on unchanged with each response.
                B.PopulateAchievements(A, response);
            }

            internal void OnSelfFetched(PlayerManager.FetchSelfResponse response)
            {
                B.PopulateUser(A, response);
            }
        }
    }
}
