/*
 * Drives one maintenance worker sprite that walks between an office and numbered stands and
 * repairs stands that need maintenance. TryToReplaceWorker or AssignWorker creates the sprite and
 * asks ProductionController for a stand to repair. Move builds a waypoint list with SelectPath,
 * and Walk tweens to one waypoint at a time, calling itself again through the iTween oncomplete
 * callback. At the end of a path the worker loops the office route, starts the repair coroutine,
 * or looks for the next stand. Locations are strings such as "Office" or "Stand 3", and the flags
 * _exists, _walking and _currentlyRepairing decide which entry points act.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class MaintenancePerson : Singleton<MaintenancePerson>
{
    public float walkSpeed = 0.75f;
    public float repairFrequency = 2f;
    public List<GameObject> pathContainers;
    public List<GameObject> officePath;
    
    private Animator _animator;
    
    /// <summary>
    /// True while the animation child object exists; Walk and the repair loop stop doing work once
    /// it is false.
    /// </summary>
    private bool _exists;

    private bool _walking;
    
    private bool _currentlyRepairing;

    /// <summary>
    /// Index of the next waypoint in _selectedPath; Walk increments it after starting each tween.
    /// </summary>
    private int _pathCounter;
    /// <summary>
    /// The two direction words form animator bool names such as "walk back left", and are kept so
    /// Walk can clear the previous bool before setting the next one.
    /// </summary>
    private string _horizontalDirection;
    private string _verticalDirection;
    
    private const string WalkingAnimationName = "walk";
    private const string RepairingAnimationName = "work";
    private const string OfficeName = "Office";
    
    private string _currentLocation;
    private string _futureLocation;
    
    private List<Vector3> _selectedPath;

    /// <summary>
    /// When true, reaching the end of the path restarts it from the first waypoint, so the worker
    /// keeps pacing the office route.
    /// </summary>
    private bool _goingBackToOffice;

    private void Start()
    {
        _currentLocation = OfficeName;
        // Reapplies the sprite's transparency each time speed-up mode is toggled.
        EventManager.AddListener("speedUpOnChanged", UpdateVisiblityOfSprite);
    }

    private void ClearSelectedPath()
    {
        if (_selectedPath == null)
        {
            _selectedPath = new List<Vector3>();
        }
        else
        {
            _selectedPath.Clear();
        }

        // Resetting the counter makes the next Walk call start from the first waypoint.
        _pathCounter = 0;
    }
    
    private void UpdateVisiblityOfSprite()
    {
        if (_animator != null)
        {
            // Alpha 0 during speed-up hides the worker, but walking and repairing carry on.
            _animator.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, OfflineIncomeManager.Instance.isSpeedUpOn() ? 0 : 1);
        }
    }

    public void NoWorker()
    {
        // Destroys the sprite only if one was created; a pending tween callback or repair
        // coroutine then sees _exists false and stops.
        if (_exists)
        {
            Hide();
        }

        _exists = false;
        _walking = false;
    }
    
    public void TryToReplaceWorker()
    {
        if (!HumanResources.Instance.MaintenancePersonIsHiredOnCurrentShift())
        {
            NoWorker();
            return;
        }
        
        // A worker who is already present is left alone, so an ongoing walk or repair is not
        // restarted.
        if (!_exists)
        {
            AssignWorker();
        }
    }
    
    public void AssignWorker()
    {
        Show();
        TryToStartWorkOfMaintenancePerson();
    }

    private void Hide()
    {
        Destroy(_animator.gameObject);
    }
    
    private void Show()
    {
        if (!_exists)
        {
            _exists = true;
            _currentlyRepairing = false;
            _currentLocation = OfficeName;
            var animationObject = (GameObject)Instantiate(Resources.Load("Animations/Maintenance person animation"), transform);
            // Places the worker at the last office waypoint.
            gameObject.transform.position = officePath.Last().transform.position; 
            _animator = animationObject.GetComponent<Animator>();
            UpdateVisiblityOfSprite();
        }
    }

    /// <summary>
    /// Leaves _walking and _currentLocation unchanged, so while the worker loops here
    /// TryToMoveToStand can still send them to a stand.
    /// </summary>
    public void WalkInOffice()
    {
        ClearSelectedPath();
        foreach (var pathSegment in officePath)
        {
            _selectedPath.Add(pathSegment.transform.position);
        }

        _goingBackToOffice = true;
        Walk();
    }

    public void TryToStartWorkOfMaintenancePerson()
    {
        var stand = ProductionController.Instance.GetStandWhichRequiresRepair();
        if (stand != null)
        {
            _goingBackToOffice = false;
            MoveToStand(stand.number);
        }
        else
        {
            WalkInOffice();
        }
    }

    public void TryToMoveToStand(Stand stand)
    {
        if (_exists && !_walking && !_currentlyRepairing)
        {
            _goingBackToOffice = false;
            MoveToStand(stand.number);
        }
    }

    private void Move(string futureLocation)
    {
        _futureLocation = futureLocation;
        _walking = true;
        _animator.SetBool(RepairingAnimationName, false);
        SelectPath();
        Walk();
    }

    /// <summary>
    /// Uses the first container whose name contains both location names and collects its children's
    /// positions in hierarchy order. If no container matches, the path stays empty and Walk treats
    /// the worker as arrived at once.
    /// </summary>
    private void SelectPath()
    {
        ClearSelectedPath();
        foreach (var pathContainer in pathContainers)
        {
            if (pathContainer.name.Contains(_currentLocation) && pathContainer.name.Contains(_futureLocation))
            {
                foreach (Transform x in pathContainer.transform)
                {
                    _selectedPath.Add(x.gameObject.transform.position);
                }
                
                var reverse = _futureLocation == OfficeName;
                // && binds tighter than ||, so stand numbers are parsed only when neither location
                // is the office. Office→Stand 3 keeps the stored order, Stand 3→Office reverses
                // it, Stand 5→Stand 2 keeps it, and Stand 2→Stand 5 reverses it.
                reverse = reverse || !_currentLocation.Equals(OfficeName) && GoesToStandWithHigherNumber();
                if (reverse)
                {
                    _selectedPath.Reverse();
                }

                break;
            }
        }
    }
    
    public void Walk()
    {
        if (!_exists)
        {
            return;
        }
        // Clears the direction bool that the previous segment set.
        _animator.SetBool(WalkingAnimationName + " " + _verticalDirection + " " + _horizontalDirection, false);
        if (_pathCounter < _selectedPath.Count)
        {
            // Speed scales with timeScale, so speed-up mode also speeds up walking.
            iTween.MoveTo(gameObject, iTween.Hash("position", _selectedPath[_pathCounter], "speed", walkSpeed * OfflineIncomeManager.timeScale , "easetype", iTween.EaseType.linear, "oncomplete", "Walk"));
            // A target above the worker gives "back" and a target to the left gives "left";
            // otherwise the words are "front" and "right".
            _verticalDirection = gameObject.transform.position.y < _selectedPath[_pathCounter].y ? "back" : "front";
            _horizontalDirection = gameObject.transform.position.x > _selectedPath[_pathCounter].x ? "left" : "right";
            _animator.SetBool(WalkingAnimationName + " " + _verticalDirection + " " + _horizontalDirection, true);
            _pathCounter++;
        }
        else
        {
            _walking = false;

            if (_goingBackToOffice)
            {
                _pathCounter = 0;
                Walk();
            }
            else
            {
                // The location is updated only on non-office trips, so during the office loop it
                // stays "Office".
                _currentLocation = _futureLocation;
                if (_futureLocation != OfficeName)
                {
                    StartRepair();    
                }
                else
                {
                    CheckWhetherOtherStandShouldBeRepaired();
                }
            }
        }
    }

    private void CheckWhetherOtherStandShouldBeRepaired()
    {
        var stand = ProductionController.Instance.GetStandWhichRequiresRepair();
        if (stand != null)
        {
            MoveToStand(stand.number);
        }
        else
        {
            if (_currentLocation == OfficeName)
            {
                WalkInOffice();    
            }
            else
            {
                Return();
            }
        }
    }

    public void MoveToStand(int standNumber)
    {
        Move("Stand " + standNumber);
    }
    
    /// <summary>
    /// Ignored while a trip is in progress.
    /// </summary>
    public void Return()
    {
        if (_walking)
        {
            return;
        }
        Move(OfficeName);
    }

    private int GetStandNumber(string location)
    {
        // Takes the second space-separated token, so "Stand 7" gives 7; "Office" has no second
        // token and would throw.
        return Convert.ToInt32(location.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
    }

    private bool GoesToStandWithHigherNumber()
    {
        var currentLocationNumber = GetStandNumber(_currentLocation);
        var futureLocationNumber = GetStandNumber(_futureLocation);

        if (currentLocationNumber < futureLocationNumber)
        {
            return true;
        }
        
        return false;
    }
    
    private void StartRepair()
    {
        var standNumber = GetStandNumber(_futureLocation);
        var stand = ProductionController.Instance.GetStand(standNumber);
        _animator.SetBool(RepairingAnimationName, true);
        StartCoroutine(RepairStand(stand));
    }

    private IEnumerator RepairStand(Stand stand)
    {
        _currentlyRepairing = true;
        
        // Repairs in rounds until the stand no longer reports that it will soon need maintenance.
        while (_exists && stand.StandWillSoonRequireMaintenance())
        {
            var repairClicksRequired = stand.RepairClicksRequired();
            if (OfflineIncomeManager.Instance.isSpeedUpOn())
            {
                // In speed-up mode one wait covers every required click: repairFrequency 2,
                // timeScale 4 and 3 clicks give a 1.5 s wait.
                yield return new WaitForSeconds(repairFrequency / OfflineIncomeManager.timeScale * repairClicksRequired);    
            }
            else
            {
                yield return new WaitForSeconds(repairFrequency);
            }
            
            // Together with the Repair call below, each round repairs the required number of
            // clicks, but never fewer than one; 3 clicks give two calls here plus one after.
            while (repairClicksRequired > 1)
            {
                stand.Repair();
                repairClicksRequired--;    
            }
            
            stand.Repair();
        }

        // If the worker was removed during a wait, the chain ends here; Show later resets
        // _currentlyRepairing.
        if (_exists)
        {
            RepairCompleted();
        }
    }

    /// <summary>
    /// Chains to the next stand needing repair, or sends the worker back to the office.
    /// </summary>
    private void RepairCompleted()
    {
        _currentlyRepairing = false;
        CheckWhetherOtherStandShouldBeRepaired();
    }
}
