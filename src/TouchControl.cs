/*
 * Turns touch gestures into an orbit camera. One-finger drag changes the yaw oX and pitch oY, a
 * two-finger drag pans the MovePosition offset, and a pinch changes the field of view. LateUpdate
 * rebuilds the two orbit transforms from these values every frame. A tap on a collider stores its
 * name fields in static state and hands off to btnControl and khClick, which call FocusOn through
 * oneThis to glide the camera with the SmoothMove coroutine. The static next*Time and PinchTime
 * fields are short lockouts that other classes also extend, and oneThis and tCollider are set only
 * by Reset.
 */
using UnityEngine;
using System.Collections;

public class TouchControl : MonoBehaviour {

    /// <summary>
    /// Holds the last instance that ran Reset; khClick reaches the camera through it.
    /// </summary>
    public static TouchControl oneThis;

    public Transform model;
    public static Vector3 distance;
    /// <summary>
    /// One drag pixel turns the view by speed × 0.001 × _LockSpeed degrees, so with 2.5 a 100-pixel
    /// drag adds 0.25 degrees of yaw.
    /// </summary>
    public float xSpeed = 2.5f;
    public float ySpeed = 1.2f;
    /// <summary>
    /// Pitch bounds applied by ClampAngle after oY has been wrapped into -180..180.
    /// </summary>
    public float yMinLimit = -100f;
    public float yMaxLimit = 100f;
    private float camera_fov = 42f;
    public float MaxZoom = 5f;
    /// <summary>
    /// The setter clamps to MaxZoom..45, but Reset and SmoothMove write the backing camera_fov
    /// directly and skip that clamp.
    /// </summary>
    float Camera_fov
    {
        get { return camera_fov; }
        set { camera_fov = Mathf.Clamp (value, MaxZoom, 45f); }
    }

    /// <summary>
    /// Yaw and pitch in degrees. LateUpdate turns them into oRotation only while no SmoothMove is
    /// running.
    /// </summary>
    public static float oX = 0f;
    public static float oY = 0f;
    public float oZ = 0f;
    /// <summary>
    /// This rotation is applied to both orbit transforms, and SmoothMove writes it directly while
    /// it runs.
    /// </summary>
    Quaternion oRotation;
    Vector3 oPosition;
    
    /// <summary>
    /// CameraTarget is the orbited point, and OrbitObj and CameraOrbit share its rotation and base
    /// position. CameraOrbit is also shifted by the rotated pan.
    /// </summary>
    public Transform CameraTarget;
    public Transform OrbitObj;
    public Transform CameraOrbit;
    /// <summary>
    /// Pan offset in orbit-local axes. Two-finger drags subtract from it, and LateUpdate rotates it
    /// by oRotation.
    /// </summary>
    internal Vector3 MovePosition;

    /// <summary>
    /// Set while the pan is beyond the leash, and updated only when no finger is down.
    /// </summary>
    private bool EscapesCamera = false;

    /// <summary>
    /// Markers for the selected point and its pair. They are parked at (999, 999, 999) when hidden.
    /// </summary>
    public GameObject TwinkleR;
    public GameObject TwinkleL;

    private bool MoveAllow;

    /// <summary>
    /// Shared result for both raycasts in OnDrag.
    /// </summary>
    private RaycastHit hit;
    
    void Start ()
    {
        Reset();
    }

    /// <summary>
    /// Restores the start view: FOV 20, target at (0, 140, 0), yaw 180 and no pan. tCollider points
    /// at the model so that LateUpdate's return glide has a target before any tap.
    /// </summary>
    public void Reset()
    {
        oneThis = this;
        camera_fov = 20f;
        Camera.main.fieldOfView = 20f;
        CameraTarget.position = new Vector3 (0, 140, 0);
        if (GetComponent<Rigidbody>()) GetComponent<Rigidbody>().freezeRotation = true;
        MovePosition = Vector3.zero;
        oX = 180f;
        oY = 0f;
        oZ = 0f;
        // SmoothMove starts from oRotation, so it gets a valid value here before the first
        // LateUpdate.
        oRotation = Quaternion.Euler(oY , oX , oZ );

        tCollider = model.gameObject;


    }

    /// <summary>
    /// Glides back to the start target at FOV 20 with no pan, then parks both markers. oX and oY
    /// are set first so that LateUpdate keeps the same rotation once the glide ends.
    /// </summary>
    public void RePosition()
    {
        Vector3 toPosition = new Vector3(0, 140, 0);
        oX = 180f;
        oY = 0f;
        StartCoroutine(SmoothMove(toPosition, Quaternion.Euler(0f, 180f, 0f) , Vector3.zero , 20f));

        TwinkleL.transform.position = new Vector3(999f, 999f, 999f);
        TwinkleR.transform.position = new Vector3(999f, 999f, 999f);
    }


    /// <summary>
    /// When true, btnControl and khClick use root2 and the Waypoints2 set instead of the first
    /// ones.
    /// </summary>
    public static bool Jessi = false;

    /// <summary>
    /// Taps before this time are ignored; drags, pinches and UI touches push it forward.
    /// </summary>
    public static float nextTapTime = 0;
    public static string SelectKRName;
    public static int SelectKHNum;
    public GameObject tCollider;
    public GameObject tCollider2;

    /// <summary>
    /// Ignores a tap inside the lockout, on nothing, while _LockSpeed is zero, or on an object
    /// tagged Body. Otherwise it reads No and KRName from the tapped KyungHyulPointB, opens that
    /// tab, and selects cell No, which focuses the camera and logs the history.
    /// </summary>
    void OnTap(TapGesture gesture)
    {

        if (Time.time < nextTapTime)
        {
            return;
        }
        if (gesture.Selection == null)
        {
            return;
        }
        else if (_LockSpeed == 0f)
        {
            return;
        }
        else if (gesture.Selection.tag == "Body")
        {
            return;
        }

        tCollider = gesture.Selection;
        // Other parents are named like ABC_R. The part after the first underscore becomes
        // KHDirection, so "ABC_L" gives KHDirection L and KHOtherDir R, while any other suffix
        // leaves KHOtherDir unchanged.
        if (tCollider.transform.parent.name != "GV" && tCollider.transform.parent.name != "CV")
        {
            string[] splitPath = tCollider.transform.parent.name.Split(new char[] { '_' });
            SelectKHNum = tCollider.GetComponent<KyungHyulPointB>().No;
            SelectKRName = tCollider.GetComponent<KyungHyulPointB>().KRName;

            KHDirection = splitPath[1];
            if (KHDirection == "R")
            {
                KHOtherDir = "L";
            }
            else if (KHDirection == "L")
            {
                KHOtherDir = "R";
            }
        }
        else
        {
            SelectKHNum = tCollider.GetComponent<KyungHyulPointB>().No;
            SelectKRName = tCollider.GetComponent<KyungHyulPointB>().KRName;
            // GV and CV have no side, so KHDirection is emptied and KHOtherDir keeps its earlier
            // value.
            KHDirection = string.Empty;
        }
        
        // Opens the tab named SelectKRName first, then runs KHPointSet and KHHistory on cell
        // SelectKHNum under KHUIGrid.
        GameObject.Find("TabMenu").transform.FindChild(SelectKRName).GetComponent<btnControl>().CountChildKR();
        GameObject.Find("KHUIGrid").transform.GetChild(SelectKHNum).GetComponent<khClick>().KHPointSet();
        GameObject.Find("KHUIGrid").transform.GetChild(SelectKHNum).GetComponent<khClick>().KHHistory();

        // The 0.25 s lockout stops the same touch from also starting a drag or a second tap.
        nextTapTime = Time.time + 0.25F;
        nextDragTime = Time.time + 0.25f;
    }

    /// <summary>
    /// Uses the view angles, pan offset and FOV stored on the point's KyungHyulPointB and glides
    /// there. It shows the point's rulers when RulerManager.RulerSet is on, then places both
    /// markers tinted with tCollider's color. With no KyungHyulPointB, only the markers move.
    /// </summary>
    public void FocusOn()
    {
        KyungHyulPointB KHPoint = tCollider.GetComponent<KyungHyulPointB>();
        if (KHPoint != null)
        {
            oX = KHPoint.eulerAngles.y;
            oY = KHPoint.eulerAngles.x;
            StartCoroutine(SmoothMove(tCollider.transform.position ,Quaternion.Euler(oY, oX, oZ), KHPoint.pOffset, KHPoint.FOV));

            foreach (GameObject ruler in KHPoint.ActiveRulers)
            {
                if (RulerManager.RulerSet) ruler.SetActive(true);
            }
        }

        // A missing TwinkleR also skips TwinkleL.
        if (!TwinkleR) return;
        

        TwinkleR.transform.position = tCollider.transform.position; 
        TwinkleR.transform.localScale = new Vector3(2f, 2f, 2f);
        TwinkleR.GetComponent<Renderer>().material.SetColor("_ColorTint", tCollider.GetComponent<Renderer>().material.color);
        
        if (!TwinkleL) return;
        
        // For GV and CV, khClick takes tCollider2 from the same root as tCollider, so the two
        // markers coincide.
        TwinkleL.transform.position = tCollider2.transform.position;
        TwinkleL.transform.localScale = new Vector3(2f, 2f, 2f);
        TwinkleL.GetComponent<Renderer>().material.SetColor("_ColorTint", tCollider.GetComponent<Renderer>().material.color);
    }
    
    /// <summary>
    /// Multiplies every gesture step. Zero freezes drag, pan and zoom, and also makes OnTap ignore
    /// taps.
    /// </summary>
    public static float _LockSpeed = 1f;
    
    public static float nextDragTime = 0;

    public static string KHDirection = "R";//오른쪽 왼쪽 구분을 위한 변수
    public static string KHOtherDir = "L";//전체 혈자리를 보여주기 위한 오른쪽 왼쪽을 포함한 변수

    /// <summary>
    /// Turns a one-finger drag into yaw or pitch. Only the dominant axis moves, so an exact 45°
    /// drag changes neither angle.
    /// </summary>
    void OnDrag(DragGesture gesture)
    {

        if (Time.time < nextDragTime)
        {
            return;
	    }
	
     	// If either of the first two cameras sees a layer-5 object (Unity's UI layer) under the
     	// finger, all lockouts are extended, but this frame's drag still applies. At least two
     	// cameras must exist.
     	Vector2 mousePosition=Input.mousePosition;
        Ray ray = Camera.allCameras[0].ScreenPointToRay(mousePosition);
        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && (hit.transform.gameObject.layer == 5))
        {
            LimitTouchCon();
	    }

	    Ray ray1 = Camera.allCameras [1].ScreenPointToRay (mousePosition);
	    if (Physics.Raycast (ray1, out hit, Mathf.Infinity) && (hit.transform.gameObject.layer == 5)) {
            LimitTouchCon();
        }
	

        if (Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y))
        {
            // With a 40-pixel move, xSpeed 2.5 and _LockSpeed 1, oX grows by 2.5 × 0.001 × 40 =
            // 0.1 degrees.
            oX += xSpeed * 0.001f * gesture.DeltaMove.x * _LockSpeed;
        }
        if (Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x))
        {
            oY -= ySpeed * 0.001f * gesture.DeltaMove.y * _LockSpeed;
        }

        // Example: oY of 181 wraps to -179, which the default limits then clamp to -100.
        if (oY >= 180)
        {
            oY -= 360;
        }
        if (oY <= -180)
        {
            oY += 360;
        }
        oY = ClampAngle(oY, yMinLimit, yMaxLimit);
    }

    /// <summary>
    /// Blocks taps, drags and two-finger drags for 0.25 s and pinches for 0.5 s.
    /// </summary>
    public void LimitTouchCon()
    {

        nextTapTime = Time.time + 0.25F;
        nextDragTime = Time.time + 0.25f;
        nextTwoFingerDrag = Time.time + 0.25f;
        PinchTime = Time.time + 0.5f;
    }

    public static float nextTwoFingerDrag = 0;

    Vector3 Move;

    /// <summary>
    /// Pans the camera opposite to the finger motion and blocks taps and one-finger drags for 0.25
    /// s. For example, a delta of (10, 0) at FOV 20 with _LockSpeed 1 gives Move (2, 0, 0), so
    /// MovePosition.x drops by 2.
    /// </summary>
    void OnTwoFingerDrag(DragGesture gesture)
    {

        if (Time.time < nextTwoFingerDrag)
        {
            return;
        }

        // The pan step scales with zoom: at field of view 40 a pixel moves twice as far as at 20,
        // so the pan speed on screen stays roughly even.
        Move = (Vector3.right * gesture.DeltaMove.x + Vector3.up * gesture.DeltaMove.y) * 0.2f * _LockSpeed * (Mathf.Max(1, Camera_fov) / 20f);
        MovePosition -= Move;
        nextTapTime = Time.time + 0.25F;
        nextDragTime = Time.time + 0.25f;

        if (Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y))
        {
            Pinch = gesture.DeltaMove.x;
        }
        else if (Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x))
        {
            Pinch = gesture.DeltaMove.y;
        }
    }

    float Pinch = 0;
    public static float PinchTime = 0;
    /// <summary>
    /// The pinch delta is scaled by fixedDeltaTime, not frame time. At the default 0.02 s step, a
    /// delta of 10 narrows the FOV by 10 × 0.02 × 2.1 = 0.42 degrees. Afterwards it blocks drags,
    /// taps and two-finger drags for 0.25 s.
    /// </summary>
    void OnPinch(PinchGesture gesture)
    {

        if (Time.time < PinchTime)
        {
            return;
        }

        // Zoom is a FOV change clamped to MaxZoom..45 degrees, not a dolly move.
        Camera_fov -= gesture.Delta * Time.fixedDeltaTime * 2.1f * _LockSpeed;
        Camera.main.fieldOfView = Camera_fov;
        nextDragTime = Time.time + 0.25f;
        nextTapTime = Time.time + 0.25F;
        nextTwoFingerDrag = Time.time + 0.25f;
    }

    /// <summary>
    /// Goes through the clamped setter, so a MaxZoom above 15 wins; pan and angles are left as they
    /// are.
    /// </summary>
    public void CameraReset()
    {
        Camera_fov = 15;
        Camera.main.fieldOfView = Camera_fov;
    }

    Vector3 ResetPositionValue;

    /// <summary>
    /// Checks the leash, starts a return glide if needed, places both transforms 300 units behind
    /// CameraTarget along the view direction, offsets CameraOrbit by the rotated pan, and pulses
    /// the markers.
    /// </summary>
    void LateUpdate()
    {
        if (!CameraTarget) return;

        // OrbitObj holds the unpanned spot, so this difference is the previous frame's pan in
        // world space.
        ResetPositionValue = OrbitObj.transform.position - CameraOrbit.transform.position;
        // The leash is 8 × max(20, field of view), so it is at least 160 units even when zoomed in.
        float ResetDistance = 8 * Mathf.Max(20, Camera_fov);

        #region [카메라 복귀로직]

        // With no finger down, at FOV 20 the leash is 160, so a pan of 170 on any axis sets the
        // flag. An axis exactly at the leash leaves the flag as it was.
        if (Input.touchCount < 1)
        {
            if (Mathf.Abs(ResetPositionValue.x) > ResetDistance || Mathf.Abs(ResetPositionValue.y) > ResetDistance || Mathf.Abs(ResetPositionValue.z) > ResetDistance)
            {
                EscapesCamera = true;
            }
            else if (Mathf.Abs(ResetPositionValue.x) < ResetDistance && Mathf.Abs(ResetPositionValue.y) < ResetDistance && Mathf.Abs(ResetPositionValue.z) < ResetDistance)
            {
                EscapesCamera = false;
            }
        }

        if (EscapesCamera == true)
        {
            // Recenters on tCollider with the current angles and FOV and clears the pan. Once the
            // pan is back inside the leash with no finger down, the flag clears.
            if (isSmoothMoveing == false) StartCoroutine(SmoothMove(tCollider.transform.position, Quaternion.Euler(oY, oX, oZ), Vector3.zero, Camera.main.fieldOfView));
        }
        #endregion

        // While SmoothMove runs it owns oRotation; otherwise the drag angles take effect here.
        if (isSmoothMoveing == false)
        {
            oRotation = Quaternion.Euler(oY, oX, oZ);
        }
        OrbitObj.transform.rotation = oRotation;
        CameraOrbit.transform.rotation = oRotation;
        oPosition = CameraTarget.position - CameraOrbit.forward * 300;
        OrbitObj.transform.position = oPosition;
        CameraOrbit.transform.position = oPosition + oRotation * MovePosition;

        // PingPong of time × 6 over a length of 4 sweeps the rim power 0→4→0 every 4/3 s. Unlike
        // FocusOn, this assumes both markers are assigned.
        float Intensity = Mathf.PingPong(Time.time * 6, 4);
        TwinkleR.transform.GetComponent<Renderer>().material.SetFloat("_RimPower", Intensity);
        TwinkleL.transform.GetComponent<Renderer>().material.SetFloat("_RimPower", Intensity);

    }
    /// <summary>
    /// Shifts the angle by one full turn when it lies beyond ±360, then clamps it; for example, 370
    /// becomes 10 before the clamp.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
        {
            angle += 360F;
        }

        if (angle > 360F)
        {
            angle -= 360F;
        }

        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// LateUpdate reads this to avoid stacking return glides and to leave oRotation to the
    /// coroutine.
    /// </summary>
    bool isSmoothMoveing = false;
    /// <summary>
    /// Over 0.6 s, eases target, rotation and pan with fd = sqrt(f / 0.6), which rises fast and
    /// then slows; at 0.3 s fd is about 0.71. Afterwards these three are snapped to their targets.
    /// </summary>
    IEnumerator SmoothMove(Vector3 toPosition, Quaternion toRotation, Vector3 toMovePosition, float toFOV)
    {
        this.isSmoothMoveing = true;
        Vector3 fromPosition = CameraTarget.position;
        Quaternion fromRotation = oRotation;
        Vector3 fromMovePosition = MovePosition;
        float duration = 0.6f;
        for (var f = 0f; f < duration; f += Time.deltaTime)
        {
            float fd = Mathf.Pow(f, 0.5f) / Mathf.Pow(duration, 0.5f);
            CameraTarget.position = Vector3.Lerp(fromPosition, toPosition, fd);
            oRotation = Quaternion.Lerp(fromRotation, toRotation, fd);
            MovePosition = Vector3.Lerp(fromMovePosition, toMovePosition, fd);
            // The camera's FOV and camera_fov lerp from their current values each frame, so they
            // converge faster than fd alone. The loop may also end before they reach toFOV
            // exactly, and unlike position and rotation they are not snapped afterwards.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, toFOV, fd);
            camera_fov = Mathf.Lerp(camera_fov, toFOV, fd);
            yield return null;
        }
        CameraTarget.position = toPosition;
        oRotation = toRotation;
        MovePosition = toMovePosition;
        this.isSmoothMoveing = false;
    }
}
