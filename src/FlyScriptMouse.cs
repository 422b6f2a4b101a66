/*
 * Flies a rigidbody aircraft each physics step. setPotencia and setTorque store throttle and stick
 * input, and FixedUpdate turns that input into rotation and forces. FixedUpdate refreshes air
 * density from GetDensity every 100 steps and takes the incidence angles from CalculateAngles on
 * alternate steps. It feeds those values to GetLift and GetDrag, whose results go in as forces.
 * Speed, pitch and roll readings are left in fields for other code.
 */
using UnityEngine;

public class FlyScriptMouse : BasicPlane
{
    public int inertiaFrames = 19;
    public int maxKiloNwWithoutAB = 120;
    public int afterburnerKiloNw = 60;
    /// <summary>
    /// Exponent of the power curve in GetDensity.
    /// </summary>
    private const float CONSTdens = 4.2558f;
    private Transform thisTransform;
    private Rigidbody thisRigidbody;
    private float hAxisRotZ;
    private float vAxisRotX;
    private float rudderAxis;
    private float rotationXMultiplier;
    private float rotationZMultiplier;
    private float rotationRudMultiplier;
    private float worldVelocity;
    private int throttle;
    private float liftAngle;
    private float dragAngle;
    /// <summary>
    /// Static, so every instance shares it; it is rewritten at the end of each FixedUpdate.
    /// </summary>
    public static float rotationZ = 0f;
    /// <summary>
    /// Read every physics step to add afterburnerKiloNw to thrust. Nothing in this class sets it.
    /// </summary>
    public static bool afterburnerSwitch;
    /// <summary>
    /// CalculateAngles runs when this is true before the toggle, and GetDrag runs when it is true
    /// after it. Each one therefore runs every second step, one step apart.
    /// </summary>
    private bool switch2FU = true;
    /// <summary>
    /// Starting value, kept until the 100th step. GetLift and GetDrag measure their loss from 1224,
    /// so this value means no loss.
    /// </summary>
    private int density = 1224;
    private int counter100FU = 1;
    private sbyte inertiaCounter;
    /// <summary>
    /// Kept between recomputations, so drag is still applied on the steps that skip GetDrag.
    /// </summary>
    private int Drag;
    public static float pitchAngle = 0;

    private void Awake()
    {
        this.thisTransform = this.transform;
        this.thisRigidbody = this.rigidbody;
        // Puts the centre of mass at the origin and sets a fixed inertia tensor, so turning does
        // not depend on the attached colliders.
        this.thisRigidbody.centerOfMass = Vector3.zero;
        this.thisRigidbody.inertiaTensorRotation = Quaternion.identity;
        this.thisRigidbody.inertiaTensor = new Vector3(50000f, 20000f, 30000f);
    }

    private void Update()
    {
    }

    public override void setPotencia(float percent)
    {
        // Negative input gives zero thrust. Otherwise the value is truncated: 0.5 gives 60,
        // applied later as 60 × 1000 along the nose.
        this.throttle = percent < 0 ? 0 : (int)(this.maxKiloNwWithoutAB * percent);
    }

    public override void setTorque(Vector3 tilt)
    {
        // Input is negated and doubled, and FixedUpdate uses it as Euler degrees per step. The
        // rudder is always cleared.
        this.hAxisRotZ = -tilt.z * 2f;
        this.vAxisRotX = -tilt.x * 2f;
        this.rudderAxis = 0;
    }

    public override int getSpeed()
    {
        // Truncates the km/h value set at the end of FixedUpdate.
        return (int)this.speed;
    }

    private void FixedUpdate()
    {
        Vector3 nose = this.thisTransform.TransformDirection(Vector3.forward);
        Vector3 upward = this.thisTransform.TransformDirection(Vector3.up);
        Vector3 dragDirection = (-this.thisRigidbody.velocity).normalized;
        float forwardSpeed = Mathf.Abs(this.thisTransform.InverseTransformDirection(this.thisRigidbody.velocity).z);
        this.worldVelocity = Mathf.Abs(this.thisRigidbody.velocity.magnitude);
        if (this.counter100FU == 100)
        {
            // Density follows the rounded height. The counter runs 1 to 100, so the refresh
            // happens once per 100 steps.
            this.density = this.GetDensity(Mathf.RoundToInt(this.thisTransform.position.y));
            this.counter100FU = 1;
        }
        else
        {
            this.counter100FU++;
        }
        if (this.switch2FU)
        {
            this.CalculateAngles(out this.liftAngle, out this.dragAngle);
        }
        this.switch2FU = !this.switch2FU;
        this.rotationXMultiplier = 1f;
        this.rotationZMultiplier = 2.1f;
        this.rotationRudMultiplier = 2f;
        // Below a height of 1, roll and rudder input are cleared, and they stay cleared until
        // setTorque writes them again.
        if (this.thisTransform.position.y < 1f)
        {
            this.hAxisRotZ = 0f;
            this.rudderAxis = 0f;
        }
        // Control authority grows with speed. At 85, pitch gets (85−25)/115 ≈ 0.52, roll gets 1
        // and rudder gets 0.5. From 150 up, the fixed 1, 2.1 and 2 apply.
        if (this.worldVelocity < 20f)
        {
            this.rotationXMultiplier = 0f;
            this.rotationZMultiplier = 0f;
            this.rotationRudMultiplier = 0f;
        }
        else if (this.worldVelocity < 150f)
        {
            this.rotationXMultiplier = (this.worldVelocity - 25f) / 115f;
            this.rotationZMultiplier = (this.worldVelocity - 20f) / 65f;
            this.rotationRudMultiplier = (this.worldVelocity - 22f) / 126f;
        }
        // The angle between nose and velocity plus one. At 0° the rudder scale is halved, and at
        // 4° it is divided by 10.
        int sideslip = Mathf.RoundToInt(Vector3.Angle(this.thisTransform.TransformDirection(Vector3.forward), this.thisRigidbody.velocity)) + 1;
        this.rotationRudMultiplier /= sideslip * 2;
        Quaternion turn = Quaternion.Euler(this.vAxisRotX * this.rotationXMultiplier, this.rudderAxis * this.rotationRudMultiplier, this.hAxisRotZ * this.rotationZMultiplier);
        // Rotation goes straight into the transform and bypasses the rigidbody's angular velocity.
        this.thisTransform.rotation *= turn;
        // Above 60 speed with more than 0.8° between nose and velocity, velocity is turned toward
        // the nose every inertiaFrames + 1 qualifying steps. Its magnitude is kept: 10% of the way
        // beyond 5°, 5% otherwise.
        if (this.worldVelocity > 60f && this.dragAngle > 0.8f)
        {
            if (this.inertiaCounter == this.inertiaFrames)
            {
                Vector3 noseVelocity = this.thisTransform.TransformDirection(Vector3.forward) * this.worldVelocity;
                if (this.dragAngle > 5f)
                {
                    this.thisRigidbody.velocity = Vector3.Slerp(this.thisRigidbody.velocity, noseVelocity, 0.1f);
                }
                else
                {
                    this.thisRigidbody.velocity = Vector3.Slerp(this.thisRigidbody.velocity, noseVelocity, 0.05f);
                }
                this.inertiaCounter = 0;
            }
            else
            {
                this.inertiaCounter++;
            }
        }
        if (this.switch2FU)
        {
            this.Drag = this.GetDrag(this.worldVelocity, this.dragAngle, this.density);
        }
        if (FlyScriptMouse.afterburnerSwitch)
        {
            // Thrust is throttle plus afterburnerKiloNw, times 1000. For example, 60 + 60 gives
            // 120000.
            this.thisRigidbody.AddForce((nose * (this.throttle + this.afterburnerKiloNw)) * 1000f);
        }
        else
        {
            this.thisRigidbody.AddForce((nose * this.throttle) * 1000f);
        }
        this.thisRigidbody.AddForce(dragDirection * this.Drag);
        this.thisRigidbody.AddForce(upward * this.GetLift(forwardSpeed, this.liftAngle, this.density));
        // Forward speed in m/s times 3.6 gives km/h.
        this.speed = forwardSpeed * 3.6f;
        pitchAngle = Vector3.Angle(this.thisRigidbody.velocity.normalized, Vector3.forward);
        rotationZ = this.thisTransform.localRotation.eulerAngles.z;
    }

    private int GetDensity(int altitudeM)
    {
        // At height 0, (44330.8/42266.5)^4.2558 × 1000 ≈ 1225 after flooring, about the 1224 that
        // means no loss. The result falls as height rises.
        float f = (44330.8f - altitudeM) / 42266.5f;
        f = Mathf.Pow(f, CONSTdens) * 1000f;
        return Mathf.FloorToInt(f);
    }

    private void CalculateAngles(out float outLift, out float outDrag)
    {
        Vector3 velocity = this.thisRigidbody.velocity;
        Vector3 localVelocity = this.thisTransform.InverseTransformDirection(velocity);
        Vector3 forwardVelocity = this.thisTransform.TransformDirection(0f, 0f, localVelocity.z);
        // Below a speed of 10, both angles are zero, so lift and drag get no angle term.
        if (velocity.magnitude < 10f)
        {
            outLift = 0f;
            outDrag = 0f;
        }
        else
        {
            Vector3 headingVelocity;
            float wingAngleUp = Vector3.Angle(this.thisTransform.TransformDirection(Vector3.right), Vector3.up);
            float wingAngleDown = Vector3.Angle(this.thisTransform.TransformDirection(Vector3.right), new Vector3(0f, -1f, 0f));
            float noseAngleUp = Vector3.Angle(forwardVelocity.normalized, Vector3.up);
            // Unless the nose-aligned velocity is within 30° of vertical, velocity is yawed to the
            // same heading. Horizontal slip then drops out of the lift angle.
            if (noseAngleUp > 30f)
            {
                Quaternion velocityRotation = Quaternion.LookRotation(velocity);
                Quaternion forwardRotation = Quaternion.LookRotation(forwardVelocity);
                float headingDifference = forwardRotation.eulerAngles.y - velocityRotation.eulerAngles.y;
                headingVelocity = Quaternion.Euler(0f, headingDifference, 0f) * velocity;
            }
            else
            {
                headingVelocity = velocity;
            }
            // When either wingtip is within 70° of straight up or down, the bank is too steep and
            // lift gets no angle term.
            if (wingAngleUp < 70f || wingAngleDown < 70f)
            {
                outLift = 0f;
            }
            else
            {
                outLift = Vector3.Angle(forwardVelocity.normalized, headingVelocity.normalized);
            }
            // The angle is made negative when velocity climbs above the nose line while upright,
            // or drops below it while inverted.
            if (forwardVelocity.y < velocity.y)
            {
                if (this.thisTransform.TransformDirection(Vector3.up).y > 0f)
                {
                    outLift *= -1f;
                }
            }
            if (forwardVelocity.y > velocity.y && this.thisTransform.TransformDirection(Vector3.up).y < 0f)
            {
                outLift *= -1f;
            }
            // Drag uses the full angle between nose line and velocity, so it is always 0–180 and
            // never negative.
            outDrag = Vector3.Angle(forwardVelocity.normalized, velocity.normalized);
        }
    }

    private int GetLift(float Velocity, float incidenceAngleL, int airDensity)
    {
        // Lift is (v²/0.25051)(1 + 0.77711·angle). For v = 50 and 2°, that is 9979.6 × 2.554 ≈
        // 25490 at density 1224. An angle below about −1.29° pushes downward.
        float lift = Velocity * Velocity / 0.25051f;
        float liftPerDegree = lift * 0.77711f;
        float angleLift = liftPerDegree * incidenceAngleL;
        lift += angleLift;
        float densityLoss = (1224 - airDensity) * 0.0816f;
        // At density 1000, the loss is 224 × 0.0816 ≈ 18.3 percent.
        lift -= (lift * densityLoss) / 100f;
        return Mathf.RoundToInt(lift);
    }

    private int GetDrag(float Velocity, float incidenceAngleD, int airDensity)
    {
        // At v = 100, (130000 − 10600)/8 = 14925 before the angle term. The absolute value keeps
        // speeds below about 8.15 from giving negative drag.
        float drag = Mathf.Abs(((Velocity * Velocity) * 13f - 106f * Velocity) / 8f);
        float dragPerDegree = drag * 0.6f;
        float angleDrag = dragPerDegree * incidenceAngleD;
        drag += angleDrag;
        float densityLoss = (1224 - airDensity) * 0.0669f;
        // At density 1000, drag drops by 224 × 0.0669 ≈ 15 percent.
        drag -= (drag * densityLoss) / 100f;
        return Mathf.RoundToInt(drag);
    }
}
