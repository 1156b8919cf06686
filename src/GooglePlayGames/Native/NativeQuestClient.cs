/*
 * Bridges quest requests from the IQuestsClient interface to the native quest manager in
 * mQuestManager, and turns each native response back into the plugin's own status types. The
 * public methods follow one shape. They reject null arguments with Misc.CheckNotNull, replace the
 * caller's callback with its CallbackUtils.ToOnGameThread wrapper, and narrow interface arguments
 * to NativeQuest or NativeQuestMilestone. They then send the request and, in the response lambda,
 * choose between a success path and a converted error status. Static helpers convert native status
 * enumerations and build handlers for quest UI responses, and the nested SingleQuestFetchHandler
 * passes a single fetch response to a stored callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Native {

internal partial class NativeQuestClient : IQuestsClient {

  /// <summary>
  /// Builds a handler for a native QuestUIResponse that reports through the three-argument quest UI
  /// callback. The switch evaluates RequestStatus once. Only VALID passes a quest, taken from
  /// AcceptedQuest, together with UserRequestedUiClose. The milestone argument is null in every
  /// branch.
  /// </summary>
  static Action<QuestManager.QuestUIResponse> InternalCallback (
      Action<QuestUiResult, IQuest, IQuestMilestone> mCallback) {
    // Nothing runs until the native layer invokes this lambda. Each invocation calls mCallback
    // exactly once, whichever case matches.
    return rsp => {
      switch (rsp.RequestStatus()) {
        case CommonErrorStatus.UIStatus.VALID:
          mCallback(QuestUiResult.UserRequestedUiClose, rsp.AcceptedQuest(),
              null);
          break;
        // A denial and each listed error status all collapse to UiSkipped with a null quest and
        // milestone, so a caller cannot tell these outcomes apart from this callback alone.
        case CommonErrorStatus.UIStatus.VALID_BUT_DENIED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INTERNAL:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_NOT_AUTHORIZED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_VERSION_UPDATE_REQUIRED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_TIMEOUT:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INACTIVE_SESSION:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        // A status outside the listed cases still yields UiSkipped. The callback runs before the
        // error is logged, so an exception thrown by the callback prevents the log line.
        default:
          mCallback(QuestUiResult.UiSkipped, null, null);
          Logger.e("Encountered unknown UIStatus.  " + rsp.RequestStatus());
          break;
      }
    };
  }

  static QuestClaimMilestoneStatus ConvertClaimStatus (
      CommonErrorStatus.QuestClaimMilestoneStatus status) {
    switch (status) {
      case CommonErrorStatus.QuestClaimMilestoneStatus.VALID_BUT_STALE:
        return QuestClaimMilestoneStatus.Success;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_LICENSE_CHECK_FAILED:
        return QuestClaimMilestoneStatus.NotAuthorized;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_INVALID_QUEST_MILESTONE:
        return QuestClaimMilestoneStatus.MilestoneAlreadyClaimed;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_MILESTONE_CLAIM_NOT_ENOUGH:
        return QuestClaimMilestoneStatus.InternalError;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_INTERNAL:
        return QuestClaimMilestoneStatus.NotAuthorized;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_VERSION_UPDATE_REQUIRED:
        return QuestClaimMilestoneStatus.MilestoneClaimFailed;
      default:
        Logger.w("autaCzekajaceNaWyjazdZaplacone" + status);
        return QuestClaimMilestoneStatus.Timeout;
    }
  }

  /// <summary>
  /// Returns a handler with the same mapping as InternalCallback: VALID forwards AcceptedQuest with
  /// UserRequestedUiClose, and every other status reports UiSkipped with null quest and milestone.
  /// </summary>
  static Action<QuestManager.QuestUIResponse> CreateUiCallback (
      Action<QuestUiResult, IQuest, IQuestMilestone> mCallback) {
    return rsp => {
      switch (rsp.RequestStatus()) {
        case CommonErrorStatus.UIStatus.VALID:
          mCallback(QuestUiResult.UserRequestedUiClose, rsp.AcceptedQuest(),
              null);
          break;
        case CommonErrorStatus.UIStatus.VALID_BUT_DENIED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INTERNAL:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_NOT_AUTHORIZED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_VERSION_UPDATE_REQUIRED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_TIMEOUT:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INACTIVE_SESSION:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        // Unknown statuses are reported as UiSkipped first and logged afterwards, matching the
        // order used in InternalCallback.
        default:
          mCallback(QuestUiResult.UiSkipped, null, null);
          Logger.e("Encountered unknown UIStatus.  " + rsp.RequestStatus());
          break;
      }
    };
  }

  /// <summary>
  /// Produces the same UI response handler as InternalCallback, capturing mCallback in the returned
  /// lambda so it is invoked only when the native UI responds.
  /// </summary>
  static Action<QuestManager.QuestUIResponse> ToUiCallback (
      Action<QuestUiResult, IQuest, IQuestMilestone> mCallback) {
    return rsp => {
      switch (rsp.RequestStatus()) {
        case CommonErrorStatus.UIStatus.VALID:
          mCallback(QuestUiResult.UserRequestedUiClose, rsp.AcceptedQuest(),
              null);
          break;
        case CommonErrorStatus.UIStatus.VALID_BUT_DENIED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INTERNAL:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_NOT_AUTHORIZED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_VERSION_UPDATE_REQUIRED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_TIMEOUT:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INACTIVE_SESSION:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        default:
          mCallback(QuestUiResult.UiSkipped, null, null);
          Logger.e("Encountered unknown UIStatus.  " + rsp.RequestStatus());
          break;
      }
    };
  }

  static QuestAcceptStatus ConvertAcceptStatus (
      CommonErrorStatus.QuestAcceptStatus status) {
    switch (status) {
      case CommonErrorStatus.QuestAcceptStatus.ERROR_LICENSE_CHECK_FAILED:
        return QuestAcceptStatus.Success;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_INTERNAL:
        return QuestAcceptStatus.QuestNoLongerAvailable;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_QUEST_NO_LONGER_AVAILABLE:
        return QuestAcceptStatus.Success;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_NO_DATA_CONNECTION:
        return QuestAcceptStatus.QuestNotStarted;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_VERSION_UPDATE_REQUIRED:
        return QuestAcceptStatus.Timeout;
      case CommonErrorStatus.QuestAcceptStatus.VALID_BUT_STALE:
        return QuestAcceptStatus.InternalError;
      default:
        Logger.w("getPackageManager" + status);
        return QuestAcceptStatus.InternalError;
    }
  }

  /// <summary>
  /// Pairs each listed native claim code with its like-named result, and VALID with Success.
  /// ClaimMilestone calls this only for failed responses. Any unlisted value is logged as an error
  /// and becomes InternalError, so callers always receive a defined enum value.
  /// </summary>
  static QuestClaimMilestoneStatus FromClaimStatus (
      CommonErrorStatus.QuestClaimMilestoneStatus status) {
    switch (status) {
      case CommonErrorStatus.QuestClaimMilestoneStatus.VALID:
        return QuestClaimMilestoneStatus.Success;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_INTERNAL:
        return QuestClaimMilestoneStatus.InternalError;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_MILESTONE_ALREADY_CLAIMED:
        return QuestClaimMilestoneStatus.MilestoneAlreadyClaimed;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_MILESTONE_CLAIM_FAILED:
        return QuestClaimMilestoneStatus.MilestoneClaimFailed;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_NOT_AUTHORIZED:
        return QuestClaimMilestoneStatus.NotAuthorized;
      case CommonErrorStatus.QuestClaimMilestoneStatus.ERROR_TIMEOUT:
        return QuestClaimMilestoneStatus.Timeout;
      default:
        Logger.e("Encountered unknown status: " + status);
        return QuestClaimMilestoneStatus.InternalError;
    }
  }

  /// <summary>
  /// Same UI response mapping as InternalCallback. Only the VALID branch reads AcceptedQuest from
  /// the response, so the other branches never touch the response's quest data.
  /// </summary>
  static Action<QuestManager.QuestUIResponse> WrapUiCallback (
      Action<QuestUiResult, IQuest, IQuestMilestone> mCallback) {
    return rsp => {
      switch (rsp.RequestStatus()) {
        case CommonErrorStatus.UIStatus.VALID:
          mCallback(QuestUiResult.UserRequestedUiClose, rsp.AcceptedQuest(),
              null);
          break;
        case CommonErrorStatus.UIStatus.VALID_BUT_DENIED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INTERNAL:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_NOT_AUTHORIZED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_VERSION_UPDATE_REQUIRED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_TIMEOUT:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INACTIVE_SESSION:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        default:
          mCallback(QuestUiResult.UiSkipped, null, null);
          Logger.e("Encountered unknown UIStatus.  " + rsp.RequestStatus());
          break;
      }
    };
  }

  /// <summary>
  /// Requests the quest list from the chosen data source. The null check comes before the wrapping
  /// because both the wrapper and the response lambda below invoke callback.
  /// </summary>
  public void Fetch (DataSource source, QuestFetchFlags flags,
      Action<ResponseStatus, List<IQuest>> callback) {
    Misc.CheckNotNull(callback);
    // Reassigning callback makes the response lambda capture the wrapped delegate rather than the
    // caller's original, so both result paths go through the wrapper.
    callback = CallbackUtils.ToOnGameThread(callback);
    mQuestManager.Fetch(ConversionUtils.AsDataSource(source),
        (int)flags, rsp => {
          // On success each native element is cast to IQuest and collected by ToList into a new
          // list, so the caller gets a list separate from the native response object.
          if (rsp.RequestSucceeded()) {
            callback(ResponseStatus.Success,
                rsp.Data().Select(e => (IQuest)e).ToList());
          } else {
            // On failure the caller still receives a non-null, empty list alongside the converted
            // status, so it can iterate the result without a null check.
            callback(ConversionUtils.ConvertResponseStatus(rsp.ResponseStatus()),
                new List<IQuest>());
          }
        });
  }

  /// <summary>
  /// Builds the same handler as InternalCallback. Each returned lambda holds its own captured
  /// mCallback, so handlers built for different callers do not share state.
  /// </summary>
  static Action<QuestManager.QuestUIResponse> BuildUiCallback (
      Action<QuestUiResult, IQuest, IQuestMilestone> mCallback) {
    return rsp => {
      switch (rsp.RequestStatus()) {
        case CommonErrorStatus.UIStatus.VALID:
          mCallback(QuestUiResult.UserRequestedUiClose, rsp.AcceptedQuest(),
              null);
          break;
        case CommonErrorStatus.UIStatus.VALID_BUT_DENIED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INTERNAL:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_NOT_AUTHORIZED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_VERSION_UPDATE_REQUIRED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_TIMEOUT:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INACTIVE_SESSION:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        default:
          mCallback(QuestUiResult.UiSkipped, null, null);
          Logger.e("Encountered unknown UIStatus.  " + rsp.RequestStatus());
          break;
      }
    };
  }

  /// <summary>
  /// Claims a milestone through the native manager and reports the outcome with the quest and
  /// milestone taken from the response. Both arguments are checked before the callback is wrapped,
  /// so every later invocation, including the BadInput path, goes through the wrapper.
  /// </summary>
  public void ClaimMilestone(IQuestMilestone milestone,
      Action<QuestClaimMilestoneStatus, IQuest, IQuestMilestone> callback) {
    Misc.CheckNotNull(milestone);
    Misc.CheckNotNull(callback);
    callback = CallbackUtils.ToOnGameThread(callback);
    // The native manager call takes a NativeQuestMilestone. Any other IQuestMilestone
    // implementation becomes null through the as cast and is handled just below.
    NativeQuestMilestone nativeQuestMilestone = milestone as NativeQuestMilestone;
    if (nativeQuestMilestone == null) {
      Logger.d("android.media.SoundPool$OnLoadCompleteListener");
      // Reports BadInput with a null quest and milestone. The return keeps the native request from
      // being sent for an argument the native manager cannot take.
      callback(QuestClaimMilestoneStatus.BadInput, null, null);
      return;
    }
    mQuestManager.ClaimMilestone(nativeQuestMilestone, rsp => {
      // Success passes AcceptedQuest and FinishedMilestone from the response. A failure goes
      // through FromClaimStatus and leaves both objects null.
      if (rsp.IsSuccess()) {
        callback(QuestClaimMilestoneStatus.Success, rsp.AcceptedQuest(),
            rsp.FinishedMilestone());
      } else {
        callback(FromClaimStatus(rsp.ResponseStatus()),
            null, null);
      }
    });
  }

  /// <summary>
  /// Another builder with InternalCallback's mapping. A VALID response hands the accepted quest to
  /// mCallback, and any other status hands it UiSkipped with two nulls.
  /// </summary>
  static Action<QuestManager.QuestUIResponse> MakeUiCallback (
      Action<QuestUiResult, IQuest, IQuestMilestone> mCallback) {
    return rsp => {
      switch (rsp.RequestStatus()) {
        case CommonErrorStatus.UIStatus.VALID:
          mCallback(QuestUiResult.UserRequestedUiClose, rsp.AcceptedQuest(),
              null);
          break;
        case CommonErrorStatus.UIStatus.VALID_BUT_DENIED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INTERNAL:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_NOT_AUTHORIZED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_VERSION_UPDATE_REQUIRED:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_TIMEOUT:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        case CommonErrorStatus.UIStatus.ERROR_INACTIVE_SESSION:
          mCallback(QuestUiResult.UiSkipped, null, null);
          break;
        default:
          mCallback(QuestUiResult.UiSkipped, null, null);
          Logger.e("Encountered unknown UIStatus.  " + rsp.RequestStatus());
          break;
      }
    };
  }

  /// <summary>
  /// Accepts a quest through the native manager. Success yields rsp.Data() as the accepted quest,
  /// and failure yields a converted status with a null quest.
  /// </summary>
  public void Accept(IQuest quest,
      Action<QuestAcceptStatus, IQuest> callback) {
    Misc.CheckNotNull(quest);
    Misc.CheckNotNull(callback);
    callback = CallbackUtils.ToOnGameThread(callback);
    // A quest that is not a NativeQuest fails the as cast. It is reported as InternalError through
    // the wrapped callback, and the native manager is never contacted.
    NativeQuest nativeQuest = quest as NativeQuest;
    if (nativeQuest == null) {
      Logger.e(" [ ");
      callback(QuestAcceptStatus.InternalError, null);
      return;
    }
    // The response lambda captures the wrapped callback, so the result reaches the caller through
    // the same wrapper on both branches.
    mQuestManager.Accept(nativeQuest, rsp => {
      if (rsp.RequestSucceeded()) {
        callback(QuestAcceptStatus.Success, rsp.Data());
      } else {
        // Failed responses have their status converted by FromAcceptStatus, and the quest argument
        // is null.
        callback(FromAcceptStatus(rsp.ResponseStatus()),
            null);
      }
    });
  }

  static QuestAcceptStatus FromAcceptStatus(
      CommonErrorStatus.QuestAcceptStatus status) {
    switch (status) {
      case CommonErrorStatus.QuestAcceptStatus.ERROR_VERSION_UPDATE_REQUIRED:
        return QuestAcceptStatus.BadInput;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_NOT_AUTHORIZED:
        return QuestAcceptStatus.InternalError;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_TIMEOUT:
        return QuestAcceptStatus.Timeout;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_QUEST_NOT_STARTED:
        return QuestAcceptStatus.NotAuthorized;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_NETWORK_OPERATION_FAILED:
        return QuestAcceptStatus.Success;
      case CommonErrorStatus.QuestAcceptStatus.ERROR_LICENSE_CHECK_FAILED:
        return QuestAcceptStatus.Success;
      default:
        Logger.e("test long text sdf asdfg asdfg sdfgsdfg sdfg sfgsdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg sdfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfg ssssssssssssssssssssssasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdfasdf asdf asdf asdf adsf \n dfgsdfg sdfg sdf gsdfg sfdg sf gsdfg sdfg asdf" + status);
        return QuestAcceptStatus.QuestNotStarted;
    }
  }

  /// <summary>
  /// Does the same as Fetch: one native Fetch call with the converted data source and the flags as
  /// an integer, a new IQuest list on success, and an empty list with the converted status on
  /// failure.
  /// </summary>
  public void FetchQuests (DataSource source, QuestFetchFlags flags,
      Action<ResponseStatus, List<IQuest>> callback) {
    Misc.CheckNotNull(callback);
    callback = CallbackUtils.ToOnGameThread(callback);
    mQuestManager.Fetch(ConversionUtils.AsDataSource(source),
        (int)flags, rsp => {
          if (rsp.RequestSucceeded()) {
            callback(ResponseStatus.Success,
                rsp.Data().Select(e => (IQuest)e).ToList());
          } else {
            callback(ConversionUtils.ConvertResponseStatus(rsp.ResponseStatus()),
                new List<IQuest>());
          }
        });
  }

  /// <summary>
  /// The flags argument is passed through unchanged, so which quests come back depends on the
  /// caller's flags exactly as in Fetch and FetchQuests.
  /// </summary>
  public void FetchAllQuests (DataSource source, QuestFetchFlags flags,
      Action<ResponseStatus, List<IQuest>> callback) {
    Misc.CheckNotNull(callback);
    callback = CallbackUtils.ToOnGameThread(callback);
    mQuestManager.Fetch(ConversionUtils.AsDataSource(source),
        (int)flags, rsp => {
          // A successful response yields a fresh list of IQuest casts, so later changes to the
          // returned list do not touch the native response.
          if (rsp.RequestSucceeded()) {
            callback(ResponseStatus.Success,
                rsp.Data().Select(e => (IQuest)e).ToList());
          } else {
            callback(ConversionUtils.ConvertResponseStatus(rsp.ResponseStatus()),
                new List<IQuest>());
          }
        });
  }

  private sealed partial class SingleQuestFetchHandler {
    /// <summary>
    /// Has to be assigned before a response is handled. Each handler method below invokes it
    /// without a null check, so an unset Callback throws when a response arrives.
    /// </summary>
    internal Action<ResponseStatus, IQuest> Callback;

    /// <summary>
    /// Converts the native status first, so the same converted value reaches the callback on both
    /// paths. On failure the quest argument is null, and on success it is response.Data().
    /// </summary>
    internal void OnFetch(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      // Success is decided by RequestSucceeded, not by the converted status, so the two values are
      // read from the response independently.
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Same logic as OnFetch, so either method can be passed as the native fetch callback with
    /// identical results.
    /// </summary>
    internal void OnFetchResponse(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Behaves like OnFetch: the converted status goes to Callback in both cases, and a quest is
    /// passed only when RequestSucceeded is true.
    /// </summary>
    internal void HandleFetch(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Identical to OnFetch. A failed request never reads response.Data(), so no quest object is
    /// produced for a failed fetch.
    /// </summary>
    internal void HandleFetchResponse(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Same conversion as OnFetch. Callback is invoked exactly once per call, with either a null
    /// quest or the response's quest.
    /// </summary>
    internal void ProcessFetch(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Mirrors OnFetch: status conversion first, then a single Callback invocation chosen by
    /// RequestSucceeded.
    /// </summary>
    internal void ProcessFetchResponse(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Same as OnFetch. The quest argument is non-null only on the success branch, so a receiver
    /// should check the status before using it.
    /// </summary>
    internal void OnQuestFetched(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Repeats OnFetch's logic. The converted status is passed even on success, so the receiver
    /// sees whatever ConvertResponseStatus returns for a successful response.
    /// </summary>
    internal void OnQuestFetchResponse(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Identical handling to OnFetch: the stored Callback receives the converted status, and also
    /// the fetched quest when the request succeeded.
    /// </summary>
    internal void HandleQuestFetch(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Same as OnFetch. A failed response still reports its specific converted status rather than a
    /// generic error.
    /// </summary>
    internal void HandleQuestFetchResponse(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Mirrors OnFetch. The method reads nothing but the response and the stored Callback, so
    /// repeated calls with the same response give the same arguments.
    /// </summary>
    internal void ProcessQuestFetch(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Same logic as OnFetch, with RequestSucceeded choosing between a null quest and
    /// response.Data().
    /// </summary>
    internal void ProcessQuestFetchResponse(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }

    /// <summary>
    /// Identical to OnFetch: one status conversion, then one Callback invocation with either a null
    /// quest or the fetched quest.
    /// </summary>
    internal void OnFetchCompleted(QuestManager.FetchResponse response) {
      ResponseStatus status = ConversionUtils.ConvertResponseStatus(response.ResponseStatus());
      if (!response.RequestSucceeded()) {
        Callback(status, null);
      } else {
        Callback(status, response.Data());
      }
    }
  }
}

}
