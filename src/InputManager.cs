/*
 * Merges the game's input sources into one query point. On-screen button flags, set from
 * elsewhere, are ORed with Unity's named buttons and axes, and a single-finger downward swipe is
 * tracked across touch phases. Each GetButtonDown or GetAxisRaw call records the last queried name
 * in inputName.
 */
using UnityEngine;
using System;

public class InputManager : UnitySingleton<InputManager> {

    #region Variables

	public string inputName { get { return _inputName; } }
	public bool jumpButtonDown,
				fireButtonDown,
				spellAttackButton,
				leftButtonDown,
				rightButtonDown,
				swipeDown,
				anyButtonHasPressed,
				controlButtonPressed;
				
	public static event Action<bool> OnConnectedJoystick;
	
	Vector2 touchStartPosition;
	bool _swipeDetected;
	string _inputName;
	float _swipeDetectThreshold = 50f;
	
	#endregion
	
	void Awake () {
		ParentToSelectedObject.ParentToObjectWithTag(transform , "Managers");	
	}

    #region Logic
	
	public bool JumpButtonDown() {
		return jumpButtonDown || GetButtonDown("Jump");
	}
	
	public bool FireButtonDown() {
        return fireButtonDown || GetButtonDown("Action");
	}
	
	public bool SpellAttackButtonDown() {
		return spellAttackButton || GetButtonDown("SpellAttack");
	}
	
	public int GetHorzontalAxis() {							
		// A positive axis or the right button gives 1; otherwise a negative axis or the left
		// button gives -1; anything else gives 0. Right therefore wins when both directions are
		// held.
		return (GetAxisRaw("Horizontal") > 0 || rightButtonDown) ? 1 : ((GetAxisRaw("Horizontal") < 0 || leftButtonDown) ? -1 : 0);
	}
	
	public bool VerticalButtonDown() {
		// True for a detected swipe, or when jump is pressed while the vertical axis points down.
		return TouchInputs() || (GetAxisRaw("Vertical") < 0 && JumpButtonDown()) ? true : false;
	}

	public bool GetButtonDown(string buttonName) {
		_inputName = buttonName;
		return UnityEngine.Input.GetButtonDown(inputName);
	}
	
	public float GetAxisRaw(string axis) {
		_inputName = axis;
		return UnityEngine.Input.GetAxisRaw(inputName);
	}
	
	public bool TouchInputs() {
		if(anyButtonHasPressed || controlButtonPressed)
			return false;
		
		Touch touch = new Touch();
	    if (UnityEngine.Input.touchCount > 0) {
      		touch = UnityEngine.Input.GetTouch(0);
			
      		switch (touch.phase) {
				case TouchPhase.Began:
				
					swipeDown = false;
					_swipeDetected = false;
					touchStartPosition = touch.position;
					
					break;
					
				case TouchPhase.Moved:
				
					// A swipe counts once per touch when the finger is at least 50 units below its
					// start; for example, start y 300 and current y 245 give 55, which sets
					// swipeDown.
					if(touchStartPosition.y - touch.position.y >= _swipeDetectThreshold && !_swipeDetected) {
						swipeDown = true;
						_swipeDetected = true;
					}
					
					break;
					
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					
					_swipeDetected = false;
					swipeDown = false;
					break;
        	}
    	}
		
		return swipeDown;
	}
	
	#endregion
}
