/*
 * Controls one die in a Unity dice game: where it sits on the table, how it moves into and out of
 * the controller's hold panel, how it turns to show a value, and its skin colour. Every position
 * change goes through MoveTo, which first kills any move tween still running, then either starts a
 * DOTween move or, when time is zero and there is no delay, sets the local position at once. Hold
 * and UnHold share StartPosition and CellIndex: holding records where the die stood and takes a
 * panel cell, and unholding frees that cell and picks a table spot. Rotations are chosen from
 * WinNum, and clicks are passed to the controller's engine rather than changing the hold state
 * here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using com.selmeren.client;
using com.selmeren.util;
using DG.Tweening;
using games.renranex.common.cmd;
using games.renranex.client.parts;
using com.selmeren.util.support;

public class Dice : MonoBehaviour
{  
	public int ID { get; set; }
  	private bool isHold = false;
	/// <summary>
	/// Setting this has side effects: shadows are turned off while held and back on when released,
	/// and on a hybrid hold panel the holder border for this ID is shown or hidden, so
	/// dicesController must already be assigned.
	/// </summary>
	public bool IsHold{
        get{
            return isHold;
        }
        set{
            isHold = value;            
            var renderer = GetComponent<MeshRenderer>();
            renderer.shadowCastingMode = value ? UnityEngine.Rendering.ShadowCastingMode.Off :UnityEngine.Rendering.ShadowCastingMode.On;
			
			if (dicesController.yaHoldPanel is games.renranex.client.hybrid.YAHybridHoldPanel) {
				games.renranex.client.hybrid.YAHybridHoldPanel holdPanel = (games.renranex.client.hybrid.YAHybridHoldPanel)dicesController.yaHoldPanel;
				holdPanel.SetHolderBorderVisible(ID, value);
			}
        }
	}
	public bool isInPredefinePosition { get; set; }

	public DicesController dicesController { get; set; }
	public int CellIndex { get; set; }
	public int WinNum { get; set; }
	public int PredefineCellIndex {get; set;}
	/// <summary>
	/// Used only by FindPosition to draw random table spots.
	/// </summary>
	private System.Random rnd = new System.Random();
	/// <summary>
	/// Parking position for Hide; each component is 200.
	/// </summary>
	private static readonly Vector3 ZERO_POS = Vector3.one*200;

	public const int DICE_SCALE  = 35;
	public const int DEFAULT_VALUE  = 4;
	const float ANIMATIONS_TIME = 0.3f;

	/// <summary>
	/// Position the die had before its last hold or unhold move; UnHold() uses it as the first spot
	/// to try.
	/// </summary>
	Vector3 StartPosition;
	/// <summary>
	/// Holds only move tweens from MoveTo; rotation tweens from RotateTo are not added, so
	/// CompleteAnimations never stops them.
	/// </summary>
	List<Tweener> activeMotionTweens = new List<Tweener>();
	/// <summary>
	/// Maps skin id to a packed colour value read by SetDiceSkin; it is built in Start, so
	/// SetDiceSkin needs Start to have run first unless it returns early.
	/// </summary>
	Dictionary<int,uint> skins;
	/// <summary>
	/// Starts at 0, so a first SetDiceSkin(0) would return without applying anything.
	/// </summary>
	int currentId;

	public void Start ()
	{
		skins = new Dictionary<int,uint>();
		skins.Add (-1, 0xFFFFF1);
		skins.Add (54, 0xFFFFF1);
		skins.Add (55, 0xB63431);
		skins.Add (56, 0x6F39A7);
		skins.Add (57, 0xDE4695);
		skins.Add (58, 0x388935);
		skins.Add (59, 0x3989CC);
		// currentId is still 0 here, so -1 passes the early-return check and the default skin is
		// applied.
		SetDiceSkin (-1);
	}

    public Vector3 Location
    {
        get{
            return transform.localPosition;
        }
        set{            
            // Zero time with the default delay of -1 takes MoveTo's instant path, so assigning
            // Location also kills any running move tween.
            MoveTo (value, 0, -1);
        }
    }
	
    /// <summary>
    /// Animated hold: the die moves into a cell over ANIMATIONS_TIME and its rotation eases to the
    /// face set by WinNum.
    /// </summary>
    public void Hold(){
        IsHold = true;
        dicesController.ForceCompleteAnimation (true);

		if (dicesController.isHybridRD) {
			//holder index in this type of game = die index
			CellIndex = ID;
		} else {
        	CellIndex = dicesController.yaHoldPanel.GetFreeCell ();
		}
				
        var pos = dicesController.yaHoldPanel.GetCellPosition (CellIndex);
        
        // Saved before the move, so UnHold() can try to send the die back to where it stood on the
        // table.
        StartPosition = Location;
        
        com.selmeren.util.Logger.info("WinNum = " + WinNum);
        
        MoveTo (pos, ANIMATIONS_TIME);

        NormalizeRotation (ANIMATIONS_TIME);
		
		if (dicesController.yaHoldPanel is games.renranex.client.hybrid.YAHybridHoldPanel) {
			((games.renranex.client.hybrid.YAHybridHoldPanel)dicesController.yaHoldPanel).PlayHighlightAnimation(ID);
		}
    }
	
    /// <summary>
    /// Same cell choice as Hold, but the position is set at once through Location and StartPosition
    /// is left unchanged; only the rotation still animates.
    /// </summary>
    public void InstantHold(){
        dicesController.ForceCompleteAnimation (true);

		if (dicesController.isHybridRD) {
			//holder index in this type of game = die index
			CellIndex = ID;
		} else {
        	CellIndex = dicesController.yaHoldPanel.GetFreeCell ();
		}
        Location = dicesController.yaHoldPanel.GetCellPosition (CellIndex);

        NormalizeRotation (ANIMATIONS_TIME);
        // Set last, after the die already sits in its cell, so the shadow and border update match
        // its final place.
        IsHold = true;
    }

    public void userHold(){
        Env.GetClient().addMsg(new CYAHoldMsg(ID, true));
    }

    /// <summary>
    /// A spot is good only if it lies strictly inside the game space and no die in the controller's
    /// Dices list is within 75 units on both x and y; an out-of-bounds spot sets found to -1, so it
    /// fails too.
    /// </summary>
    private bool isGoodPosition(Vector3 pos){
        int found = 0;
        if (pos.x > dicesController.GetGameSpaceX0 () && pos.x < dicesController.GetGameSpaceX1 () && pos.y > dicesController.GetGameSpaceY0 () && pos.y < dicesController.GetGameSpaceY1 ()) {
            foreach (Dice dice in this.dicesController.Dices) {
                if (isNearTarget(pos, dice.Location, 75))
                {
                    found++;
                }
            }
        } else {
            found = -1;
        }


        return found == 0;
    }

    /// <summary>
    /// Keeps oldPos if it is good, otherwise draws random x and y until a spot passes; z is kept
    /// from oldPos, and the loop has no retry limit.
    /// </summary>
    private Vector3 FindPosition(Vector3 oldPos){
        
        if(isGoodPosition(oldPos)){
            return oldPos;
        }
        
        do
        {
            oldPos.x = rnd.Next(dicesController.GetGameSpaceX0(), dicesController.GetGameSpaceX1());
            // Next excludes its upper bound, so x falls in [X0, X1) and the negated draw puts y in
            // (Y0, Y1]; for example Y0 = -300 and Y1 = 300 gives Next(-300, 300), which is -300 to
            // 299, negated to 300 down to -299. Draws at x = X0 or y = Y1 fail the strict bounds
            // test and are drawn again.
            oldPos.y = -rnd.Next(-dicesController.GetGameSpaceY1(), -dicesController.GetGameSpaceY0());
        }
        while(!isGoodPosition(oldPos));
        
        return oldPos;
    }

    public void UnHold(){
        // StartPosition still holds the table spot saved by Hold, so the die goes back there if it
        // is still free.
        UnHold(FindPosition(StartPosition), true);
    }
	
	// randomize rotation and unhold with new position
    public void UnHold(Vector3 newPos, bool randomizeRotation = false){

        // Returns the cell to the panel before the move, so the next Hold can take it again.
        dicesController.yaHoldPanel.SetFreeCell (CellIndex);

        Vector3 pos = new Vector3(newPos.x, newPos.y, newPos.z);
        // Overwritten with the cell position, so the table spot saved by Hold is no longer kept
        // after this call.
        StartPosition = Location;
        MoveTo (pos, ANIMATIONS_TIME);


        if (randomizeRotation) {
            RotateAroundAndReset ();
        }

        IsHold = false;
		
		if (dicesController.yaHoldPanel is games.renranex.client.hybrid.YAHybridHoldPanel) {
			((games.renranex.client.hybrid.YAHybridHoldPanel)dicesController.yaHoldPanel).PlayHighlightAnimation(ID);
		}
	}
    /// <summary>
    /// Turns the die to its WinNum face and slides it to newPos; hold state and panel cells are not
    /// touched.
    /// </summary>
    public void RunDiceHelperAnimation(Vector3 newPos){
		
        Vector3 pos = new Vector3(newPos.x, newPos.y, newPos.z);
        StartPosition = Location;

        NormalizeRotation(ANIMATIONS_TIME);
		
        MoveTo (pos, ANIMATIONS_TIME);
    }
	
	public void userUnhold(){
        Env.GetClient().addMsg(new CYAHoldMsg(ID, false));
    }

    /// <summary>
    /// ForceCompleteAnimation(false) is called on the controller first, then the die jumps to
    /// ZERO_POS with no tween.
    /// </summary>
    public void Hide()
    {
        dicesController.ForceCompleteAnimation (false);
        Location = ZERO_POS;
    }

    /// <summary>
    /// Kill stops each move tween where it is rather than jumping to its end, and the list is
    /// cleared so MoveTo can refill it.
    /// </summary>
    void CompleteAnimations()
    {
		if (activeMotionTweens.Count > 0) {
			foreach (Tweener tween in activeMotionTweens)
				tween.Kill();
			activeMotionTweens.Clear();
		}
    }

	/// <summary>
	/// Checks each axis on its own, so the zone is a square of half-width zone; z is ignored.
	/// </summary>
	private bool isNearTarget(Vector3 currPosition, Vector3 targetPosition, float zone) {
		if (Math.Abs(currPosition.x - targetPosition.x) < zone && Math.Abs(currPosition.y - targetPosition.y) < zone) {
			return true;
		}

		return false;
    }

	/// <summary>
	/// Returns null on the instant path, so callers must check before chaining on the tweener.
	/// </summary>
	public Tweener MoveTo(Vector3 pos, float time, float delay = -1)
	{
		CompleteAnimations ();
		// Only the exact pair time 0 and delay -1 skips DOTween; time 0 with a positive delay
		// still makes a zero-length tween that starts after the delay.
		if (time == 0 && delay == -1) {
			//no need to run dotween
			transform.localPosition = pos;
			return null;
		}
		var tweener = transform.DOLocalMove (pos, time);
		
		// A delay of 0 or any negative value adds no delay.
		if (delay > 0) tweener.SetDelay (delay);
		
		activeMotionTweens.Add (tweener);
		
		return tweener;
	}
	
	/// <summary>
	/// Rotation tweens are started without being tracked, so a new one can overlap one that is
	/// still running.
	/// </summary>
	public void RotateTo(Vector3 rot, float time){
		transform.DORotate (rot, time);
	}

    /// <summary>
    /// Tries the position of hold cell 0 first and falls back to a random free spot, then gives the
    /// die a random turn about its face axis.
    /// </summary>
    public void MoveOnField(){
        Location = FindPosition(dicesController.yaHoldPanel.GetCellPosition(0));

        RotateAroundAndReset ();
    }

    public void MoveOnField(Vector3 pos) {
        NormalizeRotation(ANIMATIONS_TIME);
        Location = pos;
    }
	
    /// <summary>
    /// Only asks the engine to hold or unhold; IsHold itself changes when Hold or UnHold is later
    /// called.
    /// </summary>
    public void Click()
    {
        if (!isHold)
            dicesController.Engine.userHold(ID);
        else
			dicesController.Engine.userUnhold(ID);
    }

    public void ResetRotation(){
        transform.rotation = Quaternion.identity;
    }

    public void NormalizeRotation(float time){
        RotateTo (normalizedRotation (transform.rotation.eulerAngles), time);
    }
	
	public void RotateAroundAndReset(){
		// Random.Range with ints excludes the max, so the turn is 45 to 314 degrees. It is applied
		// in the die's local space about the axis from normalizedZAxis.
		Quaternion to = Quaternion.Euler (normalizedZAxis () * UnityEngine.Random.Range(45, 315));
        Quaternion newRotation = transform.rotation * to;
        RotateTo (newRotation.eulerAngles , ANIMATIONS_TIME);
	}

    /// <summary>
    /// The result depends only on WinNum; eulerAngles is not read. For a WinNum of 4 or any value
    /// outside 1 to 6, no case matches and (0,0,0) is returned.
    /// </summary>
    public Vector3 normalizedRotation(Vector3 eulerAngles){
		Vector3 toEuler = Vector3.zero;
		switch (WinNum) {
		case 1:
			toEuler = Vector3.up * 90;
			break;
		case 2:
			toEuler = Vector3.up * 90 + Vector3.back * 90;
			break;
		case 3:
			toEuler = Vector3.up * 180 + Vector3.forward * 90;
			break;
		case 5:
			toEuler = Vector3.right * 90;
			break;
		case 6:
			toEuler = Vector3.down * 90 + Vector3.right * 90;
			break;
		default:
			break;
		}
		return toEuler;
    }
	
	/// <summary>
	/// Gives the local axis that RotateAroundAndReset spins around for each WinNum; any value not
	/// listed uses forward.
	/// </summary>
	public Vector3 normalizedZAxis(){
		Vector3 toEuler = Vector3.forward;
		switch (WinNum) {
		case 1:
			toEuler = Vector3.right;
			break;
		case 2:
			toEuler = Vector3.up;
			break;
		case 5:
			toEuler = Vector3.up;
			break;
		case 6:
			toEuler = Vector3.right;
			break;
		default:
			break;
		}
		return toEuler;
	}

    public struct DiceModificationInfo {
        public DiceModificationInfo(int angle, Vector3 modificationVector) {
            this.angle = angle;
            this.modificationVector = modificationVector;
        }

        public int angle;
        public Vector3 modificationVector;
    }
    
    /// <summary>
    /// Looks up the turn that takes a die showing sourceValue to targetValue; most of the table's
    /// pairs use 90 degrees and the rest 180.
    /// </summary>
    public static DiceModificationInfo getDiceModificationInfo(int sourceValue, int targetValue) {
        // This default, with angle -1, is returned when no case matches, such as a source equal to
        // 4 and a target of 4, or any value outside 1 to 6.
        DiceModificationInfo modificationInfo = new DiceModificationInfo(-1, Vector3.zero);

        switch (sourceValue) {
            case 1: {
                    switch (targetValue) {
                        case 2: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.back);    
                                break;
                        }
                        case 3: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.up);    
                                break;
                        }
                        case 4: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.down);    
                                break;
                        }
                        case 5: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.forward);    
                                break;
                        }
                        case 6: {
                                modificationInfo = new DiceModificationInfo(180, Vector3.forward);    
                                break;
                        }
                    }   
                break;
            }
            case 2: {
                        switch (targetValue) {
                        case 1: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.forward);    
                                break;
                        }
                        case 3: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.left);    
                                break;
                        }
                        case 4: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.right);    
                                break;
                        }
                        case 5: {
                                modificationInfo = new DiceModificationInfo(180, Vector3.back);    
                                break;
                        }
                        case 6: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.back);    
                                break;
                        }
                    }   
                break;
            }
            case 3: {
                            switch (targetValue) {
                        case 1: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.down);    
                                break;
                        }
                        case 2: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.right);    
                                break;
                        }
                        case 4: {
                                modificationInfo = new DiceModificationInfo(180, Vector3.up);    
                                break;
                        }
                        case 5: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.left);    
                                break;
                        }
                        case 6: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.up);    
                                break;
                        }
                    }   
                break;
            }
            case 4: {
                            switch (targetValue) {
                        case 1: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.up);    
                                break;
                        }
                        case 2: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.left);    
                                break;
                        }
                        case 3: {
                                modificationInfo = new DiceModificationInfo(180, Vector3.up);    
                                break;
                        }
                        case 5: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.right);    
                                break;
                        }
                        case 6: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.down);    
                                break;
                        }
                    }   
                break;
            }
            case 5: {
                            switch (targetValue) {
                        case 1: {
                                modificationInfo = new DiceModificationInfo(180, Vector3.forward);    
                                break;
                        }
                        case 2: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.forward);    
                                break;
                        }
                        case 3: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.down);    
                                break;
                        }
                        case 4: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.up);    
                                break;
                        }
                        case 5: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.back);    
                                break;
                        }
                    }   
                break;
            }
            case 6: {
                            switch (targetValue) {
                        case 1: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.back);    
                                break;
                        }
                        case 2: {
                                modificationInfo = new DiceModificationInfo(180, Vector3.forward);    
                                break;
                        }
                        case 3: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.right);    
                                break;
                        }
                        case 4: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.left);    
                                break;
                        }
                        case 6: {
                                modificationInfo = new DiceModificationInfo(90, Vector3.forward);    
                                break;
                        }
                    }   
                break;
            }
        }

        return modificationInfo;
    }

    /// <summary>
    /// Post-multiplying applies the turn in the source's local frame; for example angle 90 with
    /// Vector3.back gives Euler(0, 0, -90) about the die's own z axis.
    /// </summary>
    public static Quaternion GetModifiedRotation(DiceModificationInfo modificationInfo, Quaternion source) {
        Quaternion to = Quaternion.Euler(modificationInfo.modificationVector * modificationInfo.angle);
        Quaternion newRotation = source * to;

        return newRotation;
    }

    /// <summary>
    /// Treats the current rotation as showing DEFAULT_VALUE (4); for example a WinNum of 3 yields
    /// 180 degrees about up.
    /// </summary>
    public void UpdateRotationByWinNum() {
        var modificationInfo = getDiceModificationInfo(DEFAULT_VALUE, WinNum);

        // Skips the default result with angle -1, so a WinNum of 4 or an unknown value leaves the
        // rotation unchanged.
        if (modificationInfo.angle > 0) {
            this.transform.rotation = GetModifiedRotation(modificationInfo, this.transform.rotation);
        }
    }

    void OnMouseDown() {
        Click ();
    }
    
    /// <summary>
    /// Calling again with the same id returns early and does nothing.
    /// </summary>
    public void SetDiceSkin(int id){
        if(currentId == id){
            return;
        }
        currentId = id;
        
		// Renderer.materials gives this renderer's own material instances, so the keyword and
		// colour changes affect only this die.
		foreach (var m in gameObject.GetComponent<Renderer>().materials)
		{
			// Skin ids -1 and 54 use the WHITE_COLOR keyword; every other id uses OTHER_COLOR.
			if(id == -1 || id == 54){
                m.EnableKeyword("WHITE_COLOR");
                m.DisableKeyword("OTHER_COLOR");
            }else{
                m.EnableKeyword("OTHER_COLOR");
                m.DisableKeyword("WHITE_COLOR");
            }
			// The colour comes from the skins map for this id and is converted to a Unity colour
			// before it is set as _Color.
			m.SetColor("_Color", new com.selmeren.util.support.Color (skins.Get(id)).ToUnityColor());
		}
    }
}
