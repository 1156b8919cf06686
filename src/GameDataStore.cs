/*
 * Keeps one in-memory snapshot for each part of the production line and writes them all to a
 * single binary file under the persistent data path. Each game object passes itself to a Store
 * overload, which replaces that part's snapshot and asks for a save. The matching Load overload
 * copies a snapshot back onto a live object, or does nothing when no snapshot exists. Awake reads
 * the file before any part asks to be restored. Saves are refused until EnableSaving is called,
 * and they are throttled so at most one write happens per second, with extra requests folded into
 * one delayed write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.Linq;

public class GameDataStore : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other code reaches.
    /// </summary>
    public static GameDataStore instance;

    public bool productionLineBuilt;
    public DateTime gameTime;
    public DateTime savedAt;

    /// <summary>
    /// Five slots indexed by stand number minus one; a null slot means that stand has no snapshot
    /// yet.
    /// </summary>
    List<SerializableStand> stands;
    SerializableSubassemblies subassemblies;
    SerializableParking parking;
    SerializableStorehouse storehouse;
    SerializableFinalStand finalStand;
    SerializableWholesaleBuyer wholesaleBuyer;
    CheatingController cheatingController;
    public string requestUrl;

    #region RquiementBasedSaving
    /// <summary>
    /// Time of the last write; the default value lets the first allowed save run at once.
    /// </summary>
    DateTime _lastSave = new DateTime();
    float _minSaveInterval = 1f;
    /// <summary>
    /// True while a delayed save coroutine is pending, so Save does not start a second one.
    /// </summary>
    bool _saving = false;
    /// <summary>
    /// Gate set by EnableSaving and cleared by DisableSaving; Save returns at once while it is
    /// false.
    /// </summary>
    private bool allowed = false;
    #endregion

    private void Awake()
    {
        instance = this;
        requestUrl = Application.persistentDataPath + "/data.dat";
        // Pre-fills five null slots so stands 1 to 5 can be indexed before any file exists; Load
        // replaces this list with the saved one.
        stands = Enumerable.Repeat<SerializableStand>(null, 5).ToList();

        // Runs in Awake so the snapshots are in place before the initialization in Start and
        // before any part asks to be restored.
        Load();
    }

    private void Start()
    {
        Singleton<ProductionController>.Instance.Initialize();
    }

    public DateTime GameTime
    {
        // Zero ticks means no game time was loaded, so the current UTC time is returned instead.
        get { return (gameTime.Ticks == 0 ? DateTime.UtcNow : gameTime); }
        set { gameTime = value; }
    }

    #region SaveGame methods stands

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(Stand stand)
    {
        // Stand numbers start at 1, so stand 3 goes into slot 2; a number outside 1..5 throws.
        int index = stand.number - 1;
        stands[index] = new SerializableStand(stand);
        Save();
    }

    public void Load(Stand stand)
    {
        int index = stand.number - 1;
        SerializableStand serializableStand = stands[index];

        // When the slot is empty, LoadStand retries every second until a snapshot is stored for
        // this stand.
        if (serializableStand == null)
        {
            StartCoroutine(LoadStand(stand));
            return;
        }

        serializableStand.Load(stand);
    }

    private IEnumerator LoadStand(Stand stand)
    {
        yield return new WaitForSeconds(1f);
        Load(stand);
    }

    #endregion

    #region SaveGame methods finalStand

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(FinalStand stand)
    {
        finalStand = new SerializableFinalStand(stand);
        Save();
    }

    public void Load(FinalStand stand)
    {
        if (finalStand == null) return;
        finalStand.Load(stand);
    }

    #endregion

    #region SaveGame methods subassemblies

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(Subassemblies stand)
    {
        subassemblies = new SerializableSubassemblies(stand);
        Save();
    }

    public void Load(Subassemblies stand)
    {
        if (subassemblies == null) return;
        subassemblies.Load(stand);
    }

    #endregion

    #region SaveGame methods parking

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(Parking stand)
    {
        parking = new SerializableParking(stand);
        Save();
    }

    public void Load(Parking stand)
    {
        if (parking == null) return;
        parking.Load(stand);
    }

    #endregion

    #region SaveGame methods storehouse

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(Storehouse stand)
    {
        storehouse = new SerializableStorehouse(stand);
        Save();
    }

    public void Load(Storehouse stand)
    {
        if (storehouse == null) return;
        storehouse.Load(stand);
    }

    #endregion

    #region SaveGame methods wholesaleBuyer

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(Merchant stand)
    {
        wholesaleBuyer = new SerializableWholesaleBuyer(stand);
        Save();
    }

    public void Load(Merchant stand)
    {
        if (wholesaleBuyer == null) return;
        wholesaleBuyer.Load(stand);
    }

    #endregion

    #region SaveGame methods cheatingController

    /// <summary>
    /// Save standData
    /// </summary>
    /// <param name="stand"></param>
    public void Store(CheatingController stand)
    {
        // The controller object itself is kept, not a copy, so later changes to it are written on
        // the next save.
        cheatingController = stand;
        Save();
    }

    public CheatingController GetCheatingController()
    {
        // Creates an empty controller on first request without saving it.
        if (cheatingController == null)
        {
            cheatingController = new CheatingController();
        }
        return cheatingController;
    }

    #endregion

    #region SaveGame ProductionLine

    public void ProductionLineBuilt()
    {
        productionLineBuilt = true;
        Save();
    }

    #endregion

    #region Load and save file

    public void Load()
    {
        // With no file the game starts fresh and the fields keep their Awake defaults.
        if (!File.Exists(requestUrl)) return;

        BinaryFormatter formatter = new BinaryFormatter();
        // The same selector is used when writing, so Vector3 values go through the surrogate both
        // ways.
        formatter.SurrogateSelector = getSurrogateSelector();
        FileStream file = File.Open(requestUrl, FileMode.Open);
        PlayerData data = (PlayerData)formatter.Deserialize(file);
        file.Close();

        // stands and cheatingController are taken as they are, even if null, while the other parts
        // keep their current values when the file has none.
        stands = data.stands;
        productionLineBuilt = data.productionLineBuilt;
        if (data.finalStand != null) finalStand = data.finalStand;
        if (data.subassemblies != null) subassemblies = data.subassemblies;
        if (data.parking != null) parking = data.parking;
        if (data.storehouse != null) storehouse = data.storehouse;
        if (data.wholesaleBuyer != null) wholesaleBuyer = data.wholesaleBuyer;
        cheatingController = data.cheatingController;
        // savedAt is taken from the file only if it has not been set yet.
        if (savedAt.Ticks == 0) savedAt = data.savedAt;
        gameTime = data.gameTime;
    }

    private void _save()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.SurrogateSelector = getSurrogateSelector();
        PlayerData data = new PlayerData();
        // Recorded before writing so that the throttle in Save measures time from this write.
        _lastSave = DateTime.UtcNow;
        data.savedAt = _lastSave;
        // The game time that is written comes from PanelLiczniki.BAB.ABAB, not from the gameTime
        // field.
        data.gameTime = PanelLiczniki.BAB.ABAB;
        data.finalStand = finalStand;
        data.stands = stands;
        data.subassemblies = subassemblies;
        data.parking = parking;
        data.storehouse = storehouse;
        data.productionLineBuilt = productionLineBuilt;
        data.wholesaleBuyer = wholesaleBuyer;
        data.cheatingController = cheatingController;
        // File.Create replaces the previous save file completely.
        FileStream file = File.Create(requestUrl);
        formatter.Serialize(file, data);
        file.Close();
    }

    private SurrogateSelector getSurrogateSelector()
    {
        SurrogateSelector selector = new SurrogateSelector();
        Vector3SerializationSurrogate vector3Surrogate = new Vector3SerializationSurrogate();
        selector.AddSurrogate(typeof(Vector3), new StreamingContext(StreamingContextStates.All), vector3Surrogate);
        return selector;
    }

    #endregion

    #region Requirement based saving

    /// <summary>
    /// Locked until the offline time has been worked out and saving is enabled.
    /// </summary>
    public bool isGameLocked
    {
        get { return !allowed; }
    }

    public void EnableSaving()
    {
        allowed = true;
        // Writes immediately if the interval has passed since the last write; otherwise the write
        // is deferred.
        Save();
    }

    public void DisableSaving()
    {
        allowed = false;
    }

    public void Save()
    {
        if (!allowed) return;

        // Example: a save requested 0.4 s after the last write starts waitToSaveCoroutine, and
        // further requests during that wait are absorbed because _saving is true, so one write at
        // about 1 s covers them all.
        if ((DateTime.UtcNow - _lastSave).TotalSeconds >= _minSaveInterval)
        {
            // If a delayed save is already pending, it will do the write, so nothing more happens
            // here.
            if (!_saving) _save();
        }
        else if (!_saving) StartCoroutine(waitToSaveCoroutine());
    }

    IEnumerator waitToSaveCoroutine()
    {
        _saving = true;

        bool waitToSave;
        // Polls in real time, so a paused timeScale does not hold the write back. The check comes
        // before the wait, so up to another 0.1 s passes after the interval ends.
        do
        {
            waitToSave = (DateTime.UtcNow - _lastSave).TotalSeconds < _minSaveInterval;
            yield return new WaitForSecondsRealtime(0.1f);
        } while (waitToSave);

        _save();
        _saving = false;
    }
    #endregion requirement Based saving

    #region utility

    public void DeleteAll()
    {
        // Deletes the save file, then destroys this component; any in-memory snapshots are not
        // written again.
        File.Delete(requestUrl);
        Destroy(this);
    }

    #endregion utility
}
