/*
 * Turns a touch drag into the value TocuhValue, which is scaled so that a drag across the full
 * screen width gives 180 and the full height gives 90. One finger is tracked at a time. Its id and
 * start point are recorded when it begins, and later moves of that same finger are measured from
 * that start, not from the last frame. When a touch ends or is cancelled, UpdateZero is scheduled.
 * Setting Is_TouchedAnother stops all of this processing.
 */
using UnityEngine;

public class CamTouchInput : MonoBehaviour {
    public static CamTouchInput myScript;

    private float FingerId;
    private Vector3 FirstTouchPoint;
    private Vector3 SecondTouchPoint;
    public Vector3 TocuhValue;

    public bool Is_TouchedAnother;

    int TouchCountNo;

    // Use this for initialization
    void Awake()
    {
        myScript = this;
    }

    void Start () {
        Is_TouchedAnother = false;
    }
	
	// Update is called once per frame
	void Update () {
            TouchCal();
    }

    public void TouchCal()
    {
        if(!Is_TouchedAnother && Input.touchCount != 0){
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.touchCount != i)
                {
                    
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        // TouchCountNo records the touch index when the touch begins over a UI
                        // element, or -1 when it doesn't; the finger is tracked in both cases.
                        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
                        {
                            Debug.Log("Touched the UI");
                            TouchCountNo = i;
                        } else {
                            TouchCountNo = -1;
                        }

                        FingerId = Input.GetTouch(i).fingerId;
                        FirstTouchPoint = Input.GetTouch(i).position;
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    {
                        if (FingerId == Input.GetTouch(i).fingerId)
                        {
                            SecondTouchPoint = Input.GetTouch(i).position;

                            // A 540 pixel drag on a 1080 pixel wide screen gives x = 90, and 480
                            // pixels on a 1920 pixel tall screen gives y = 22.5.
                            TocuhValue.x = (SecondTouchPoint.x - FirstTouchPoint.x) * (180) / Screen.width * 1;
                            TocuhValue.y = (SecondTouchPoint.y - FirstTouchPoint.y) * (90) / Screen.height * 1;
                        }
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        Invoke("UpdateZero", 0.0025f);
                    }

                    if (Input.GetTouch(i).phase == TouchPhase.Canceled)
                    {
                        Invoke("UpdateZero", 0.0025f);
                    }
                }
            }
        }
    }

    public void UpdateZero()
    {
    }

    void OnGUI()
    {
    }
}
