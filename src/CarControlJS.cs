/*
 * Drives a four-wheeled Rigidbody car from either keyboard axes or on-screen touch pedals, chosen
 * by mobileInput. Each physics step sets wheel torque and steering first, then engine pitch, tire
 * poses and the speed cap. EngineSound runs before CalculateAndCapSpeed, so pitch follows the
 * speed stored on the previous step. The wheels and tires arrays are paired by index, and indices
 * 0 and 1 are the steered wheels.
 */
using System;
using UnityEngine;
[Serializable]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(AudioSource))]
public class CarControlJS : MonoBehaviour
{
    public WheelCollider[] wheels = new WheelCollider[4];
    public GameObject[] tires = new GameObject[4];
    public Vector3 centerOfGravity;
    public GUITexture gasPedal;
    public GUITexture brakePedal;
    public GUITexture leftPedal;
    public GUITexture rightPedal;
    public float maxTorque = 1000f;
    public float maxReverseTorque = 50f;
    public float handBrakeTorque = 500f;
    public float maxSteer = 25f;
    public bool mobileInput;
    public float[] GearRatio;
    int throttleInput;
    int steerInput;
    bool reversing;
    float currentSpeed;
    public float maxSpeed = 150f;
    public UnityEngine.UI.Text txt;
    int gear;
    public virtual void Start()
    {
        // Pedals are found by scene object name, so objects named GasPedal, BrakePedal, LeftPedal
        // and RightPedal must exist and each carry a GUITexture.
        gasPedal = GameObject.Find("GasPedal").GetComponent<GUITexture>();
        brakePedal = GameObject.Find("BrakePedal").GetComponent<GUITexture>();
        leftPedal = GameObject.Find("LeftPedal").GetComponent<GUITexture>();
        rightPedal = GameObject.Find("RightPedal").GetComponent<GUITexture>();
        GetComponent<Rigidbody>().centerOfMass = centerOfGravity;
    }
    public virtual void FixedUpdate()
    {
        DriveMobile();
        Drive();
        EngineSound();
        AllignWheels();
        CalculateAndCapSpeed();
        GUIButtonControl();
    }
    public virtual void AllignWheels()
    {
        // The loop count is fixed at four, so both arrays need at least four entries.
        for (int i = 0; i < 4; i++)
        {
            Quaternion tempQuat;
            Vector3 tempVec;
            wheels[i].GetWorldPose(out tempVec, out tempQuat);
            tires[i].transform.position = tempVec;
            tires[i].transform.rotation = tempQuat;
        }
    }
    public virtual void CalculateAndCapSpeed()
    {
        // Velocity in m/s times 2.2369363 gives mph: 10 m/s becomes about 22.4 mph.
        currentSpeed = GetComponent<Rigidbody>().velocity.magnitude * 2.2369363f;
        //(3.6f)<- KPH convertion unit, 2.2369363f<- MPH convertion unit
        Vector3 localvelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
        // Past maxSpeed forward, or backing up faster than maxReverseTorque read as mph, the
        // velocity loses 1% per physics step rather than being clamped.
        if (currentSpeed > maxSpeed || !(localvelocity.z * 2.2369363f >= -maxReverseTorque))
            GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity * 0.99f;
        // Backward drift slower than 0.1 m/s does not count as reversing.
        if (!(localvelocity.z >= -0.1f)) reversing = true; else reversing = false;
    }
    public virtual void GUIButtonControl()
    {
        if (mobileInput)
        {
            gasPedal.gameObject.SetActive(true);
            leftPedal.gameObject.SetActive(true);
            rightPedal.gameObject.SetActive(true);
            brakePedal.gameObject.SetActive(true);
        }
        else
        {
            gasPedal.gameObject.SetActive(false);
            leftPedal.gameObject.SetActive(false);
            rightPedal.gameObject.SetActive(false);
            brakePedal.gameObject.SetActive(false);
        }
    }
    public virtual void DriveMobile()
    {
        if (!mobileInput) return;
        Touch[] tempTouch = Input.touches;
        for (int j = 0; j < tempTouch.Length; j++)
        {
            // Only a Stationary touch over a pedal presses it, while any Ended touch releases that
            // axis wherever it lifts. When several touches are handled in one step, the last one
            // checked wins.
            if (tempTouch[j].phase == TouchPhase.Stationary && gasPedal.HitTest(tempTouch[j].position))
                throttleInput = 1;
            else if (tempTouch[j].phase == TouchPhase.Ended && gasPedal != null) throttleInput = 0;
            if (tempTouch[j].phase == TouchPhase.Stationary && brakePedal.HitTest(tempTouch[j].position))
                throttleInput = -1;
            else if (tempTouch[j].phase == TouchPhase.Ended && brakePedal != null) throttleInput = 0;
            if (tempTouch[j].phase == TouchPhase.Stationary && leftPedal.HitTest(tempTouch[j].position))
                steerInput = -1;
            else if (tempTouch[j].phase == TouchPhase.Ended && leftPedal != null) steerInput = 0;
            if (tempTouch[j].phase == TouchPhase.Stationary && rightPedal.HitTest(tempTouch[j].position))
                steerInput = 1;
            else if (tempTouch[j].phase == TouchPhase.Ended && rightPedal != null) steerInput = 0;
            // These writes sit inside the touch loop, so with no touches the wheels keep their
            // last torque and steer.
            wheels[0].steerAngle = maxSteer * steerInput;
            wheels[1].steerAngle = maxSteer * steerInput;
            wheels[0].motorTorque = maxTorque * throttleInput;
            wheels[1].motorTorque = maxTorque * throttleInput;
            wheels[2].motorTorque = maxTorque * throttleInput;
            wheels[3].motorTorque = maxTorque * throttleInput;
        }
    }
    public virtual void Drive()
    {
        if (mobileInput) return;
        // The axis runs from -1 to 1, giving torque from -maxTorque to maxTorque on all four
        // wheels.
        wheels[0].motorTorque = maxTorque * Input.GetAxis("Vertical");
        wheels[1].motorTorque = maxTorque * Input.GetAxis("Vertical");
        wheels[2].motorTorque = maxTorque * Input.GetAxis("Vertical");
        wheels[3].motorTorque = maxTorque * Input.GetAxis("Vertical");
        wheels[0].steerAngle = maxSteer * Input.GetAxis("Horizontal");
        wheels[1].steerAngle = maxSteer * Input.GetAxis("Horizontal");
        // Mobile mode returns early above, so brake torque is never set there.
        if (Input.GetButton("Jump"))
        {
            wheels[0].brakeTorque = handBrakeTorque;
            wheels[1].brakeTorque = handBrakeTorque;
            wheels[2].brakeTorque = handBrakeTorque;
            wheels[3].brakeTorque = handBrakeTorque;
        }
        else
        {
            wheels[0].brakeTorque = 0;
            wheels[1].brakeTorque = 0;
            wheels[2].brakeTorque = 0;
            wheels[3].brakeTorque = 0;
        }
    }
    public virtual void EngineSound()
    {
        int i = 0;
        // With no gear bands there is no pitch to follow, so it stays as it is.
        if (GearRatio.Length == 0) return;
        // GearRatio holds ascending mph thresholds. i becomes the first band whose upper bound
        // exceeds currentSpeed, or the last band, whose pitch goes on rising past its bound.
        for (; i < GearRatio.Length - 1; i++)
            if (!(GearRatio[i] <= currentSpeed))
                break;
        float gearMinSpeed;
        if (i == 0) gearMinSpeed = 0; else gearMinSpeed = GearRatio[i - 1];
        float gearMaxSpeed = GearRatio[i];
        // With GearRatio {20, 40, 60} at 30 mph the loop stops at i = 1, so the band is 20 to 40
        // and pitch is (30 - 20) / 20 + 0.8 = 1.3. Each band starts at 0.8 and reaches 1.8 at its
        // top.
        float enginePitch = ((currentSpeed - gearMinSpeed) / (gearMaxSpeed - gearMinSpeed)) + 0.8f;
        GetComponent<AudioSource>().pitch = enginePitch;
        gear = i;
    }
    public virtual void OnGUI()
    {
    }
    public virtual void Main()
    {
    }
}
