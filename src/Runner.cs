/*
 * Drives the runner batsman as a state machine. setCurrentStateTo stores a per-state handler in
 * _currentState, picks an animation speed and cross-fades the clip at
 * BatsmanAnimationClips[(int)state], so the enum values must index that array. The class has no
 * Update, so the game must call RunnerUpdate each frame to invoke the handler. StartRunner must
 * run first because it caches the Animation components that setCurrentStateTo uses. Crease
 * positions come from InGamecontroller.RunPositons, chosen by the bowler's side.
 */
using UnityEngine;

public class Runner : MonoBehaviour {

	public BATSMAN_TYPE batsManType;
	//variables
	public BATSMAN_STATES currentState;
	public delegate void CurrentState();
	public CurrentState _currentState;
	//components
	Animation animation_Child;
	Animation animation_Parent;

	//other variables
	public float animationShotSpeed;

	public float idleAnimationSpeed;
	public float cancelAnimationSpeed;

	public float runMoveSpeed;
	public float runAnimationspeed;
	int currentRunIndex;

	public Mesh FlipMesh;
	public Mesh NormalMesh;
	public SkinnedMeshRenderer skinnedMeshRenderer;

	public Vector3 NormalAngle;
	public Vector3 FlipAngle;

	private static Runner _instance = null;
	public static Runner SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Runner)) as Runner;
			}
			return _instance;
		}
	}

	#region Public Functions
	public void StartRunner() {

		if (animation_Parent == null)
			animation_Parent = GetComponent<Animation>();
		if (animation_Child == null)
			animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation>(); 


		// The index is reset, then spawnRunner sets it to 3 for a left-side bowler or 2 otherwise
		// and places the runner at that crease.
		currentRunIndex = -1;
		spawnRunner();



		//First Batting spawn state
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND)
		{ 
			setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2);
		}
		else
		{
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}


		runMoveSpeed =InGamecontroller.SharedInstance.isPlayerBatting ? 45 : 35;

		SharedInstance.transform.GetComponent<Collider>().enabled= true;
		SharedInstance.transform.GetComponent<CharacterController>().enabled=true;
	}

	public void setCurrentStateTo(BATSMAN_STATES state) {

		currentState = state;

		switch(state) {

		case BATSMAN_STATES.RUN:

		{ 
			
			_currentState = run;
			animationShotSpeed = runAnimationspeed;
			
			// When no crease index is set yet, the runner is first placed at the starting crease,
			// and the swap below then picks the far end.
			if(currentRunIndex == -1)
			{
				currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler ? 3 : 2;
				transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
				
			}
			
			// Entering RUN swaps ends. Left-side indices alternate between 3 and 1 (4-3=1, 4-1=3),
			// right-side indices between 2 and 0, and the runner turns to face the new target.
			if(InGamecontroller.SharedInstance.isLeftSideBowler)
			{
				currentRunIndex = (4-currentRunIndex) ;
			}
			else
			{
				currentRunIndex = (2-currentRunIndex);
			}
			
			transform.LookAt(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]) ;
			
			
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3(1,1,1) ;
		}
		break;

		case BATSMAN_STATES.RUNNER_STAND:
			_currentState = runnerStand;
			
			animationShotSpeed = idleAnimationSpeed;

			// The runner is repositioned at the crease only while the pitch is being shown.
			if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
			{
				currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler ? 3 : 2;
				
				transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
				
				setproperMesh();
			}
			
			animation_Child.Stop ();
			break;

		case BATSMAN_STATES.RUNNER_RUNUP:{
			_currentState =runUp ;
			animationShotSpeed =1.09f;

		}break;
		case BATSMAN_STATES.CANCEL_RUN:{
			animationShotSpeed =cancelAnimationSpeed;
			_currentState =cancelRun;

		}break;
		case BATSMAN_STATES.CREASE_BAT:{
			_currentState =creaseBatAction;

		}break;

		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
			
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3(1,1,1) ;
			
			
			transform.position =	InGamecontroller.SharedInstance.RunnerEnterPosition.position;
			transform.eulerAngles= InGamecontroller.SharedInstance.RunnerEnterPosition.eulerAngles;
			
			_currentState = EnterGround;
			animationShotSpeed = 1f;
			
			// The entry clips come from fixed slots 40 and 39 rather than the state index. Each is
			// added on first use and queued to start after the clips already playing complete.
			string clipName4 = InGamecontroller.SharedInstance.BatsmanAnimationClips[40].name;
			
			if (animation_Child[clipName4] == null)
			{
				animation_Child.AddClip (InGamecontroller.SharedInstance.BatsmanAnimationClips[40], clipName4);
			}
			animation_Child [clipName4].speed = 1f;			
			animation_Child.CrossFadeQueued (clipName4, 0.1f, QueueMode.CompleteOthers);
			
			break;
			
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3(1,1,1) ;
			
			transform.position =	InGamecontroller.SharedInstance.RunnerEnterPosition.position;
			transform.eulerAngles= InGamecontroller.SharedInstance.RunnerEnterPosition.eulerAngles;
			
			_currentState = EnterGround;
			animationShotSpeed = 1f;
			
			string clipName5 = InGamecontroller.SharedInstance.BatsmanAnimationClips[39].name;
			
			if (animation_Child[clipName5] == null)
			{
				animation_Child.AddClip (InGamecontroller.SharedInstance.BatsmanAnimationClips[39], clipName5);
			}
			animation_Child [clipName5].speed = 1f;			
			animation_Child.CrossFadeQueued (clipName5, 0.1f, QueueMode.CompleteOthers);
			
			break;
		}
			
		// Every state also plays the clip at its own enum index. AddClip runs only when that name
		// is missing, so no clip is added twice.
		string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips [(int)currentState].name;

		if (animation_Child[clipName] == null) 
		{
			animation_Child.AddClip (InGamecontroller.SharedInstance.BatsmanAnimationClips [(int)currentState], clipName);
		}
		animation_Child [clipName].speed = animationShotSpeed;
		animation_Child.CrossFade (clipName);


		// For the two entry states, the queued entry clip's speed is set to 1 again after the
		// shared block has set the state clip's speed.
		switch(state) {

		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
		{
			clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[40].name;
			
			if (animation_Child[clipName] == null)
			{
				animation_Child.AddClip (InGamecontroller.SharedInstance.BatsmanAnimationClips[40], clipName);
			}
			animation_Child [clipName].speed = 1f;			
		}
			break;
			
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
		{
			clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[39].name;
			
			if (animation_Child[clipName] == null)
			{
				animation_Child.AddClip (InGamecontroller.SharedInstance.BatsmanAnimationClips[39], clipName);
			}
			animation_Child [clipName].speed = 1f;			
		}break;
		}


	}


	public void RunnerUpdate() {

		// A null handler is skipped, so calls made before any state is set do nothing.
		if (_currentState != null) {
			_currentState();
		}
	}

	public void spawnRunner() {
		currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler ? 3 : 2;
		
		transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
		
		setproperMesh();
	}
	#endregion

	#region private Functions
	void setproperMesh()
	{
		// A left-side bowler gets the normal mesh, unit scale and NormalAngle. Otherwise the
		// flipped mesh, a z scale of -1 and FlipAngle mirror the runner.
		skinnedMeshRenderer.sharedMesh = InGamecontroller.SharedInstance.isLeftSideBowler ? NormalMesh : FlipMesh;
		transform.localScale = InGamecontroller.SharedInstance.isLeftSideBowler ? new Vector3(1,1,1) : new Vector3(1,1,-1);

		transform.eulerAngles =InGamecontroller.SharedInstance.isLeftSideBowler ? NormalAngle : FlipAngle;
	}
	void runnerStand() {
		// While the side-selection button is shown, the runner is respawned every frame, so it
		// follows any change of side.
		if(InGamecontroller.SharedInstance.showSideSelectionBtn)
		{
			spawnRunner();
		}
	}

	void runUp() {

	}
	void run() {
		// Mirrors the striker across z = 0 on the ground plane, so a batsman at z 3 puts the
		// runner at z -3.
		transform.position = new Vector3(transform.position.x,0,-BatsmanScript.SharedInstance.transform.position.z);
	}
	
	void EnterGround()
	{
		// Walks forward 7 units per second, paused while the bowler-select screen is active.
		if(GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN)
			transform.Translate(7 * Vector3.forward * Time.deltaTime);
	}

	void creaseBatAction() {
		transform.position = new Vector3(transform.position.x,0,-BatsmanScript.SharedInstance.transform.position.z);
	}
	void cancelRun() {
		// The cancel state lasts only until the next RunnerUpdate, which re-enters RUN, swaps ends
		// again and turns the runner back to the other crease.
		setCurrentStateTo(BATSMAN_STATES.RUN);
	}
	#endregion
}
