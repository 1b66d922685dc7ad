/*
 * Drives one enemy character. Each frame, the owning instance steers a NavMeshAgent toward a
 * waypoint, the Target or a random wander point. It also turns the Player model, computes signed
 * aim and turn angles into public fields, and chooses walk or run speed and crouching. It fires
 * the gun whenever the animator's firing state plays. Update and FixedUpdate run the owner logic
 * when there is no PhotonView or the view is owned locally; a remote copy only runs FireDetect and
 * keeps the gun in the hand. A shot raycasts from the weapon's bullet spawn and either damages a
 * Hitmark's Health or pushes rigidbodies and spawns a surface effect. Start must run first, since
 * it caches the agent, animator, weapon and the main player used as a fallback aim target.
 */
using UnityEngine;
using System;
using UnityEngine.AI;
using Belderix;

public class TDKAI_Brain : MonoBehaviour
{


    /// <summary>
    /// Its children are visited in order by SetWayPoint; a parent with no children is itself used
    /// as the only waypoint.
    /// </summary>
    [Header(".....WayPoint....")]
    public Transform waypointParent;
    /// <summary>
    /// Index of the next child of waypointParent to visit; SetWaypointIndex wraps it to 0 once it
    /// reaches childCount.
    /// </summary>
    [SerializeField]
    int wayPointIndex;
    /// <summary>
    /// Seconds spent waiting near the current waypoint; only SetWayPoint resets it, so it keeps its
    /// value while a Target is present.
    /// </summary>
    float coverTimer;

    /// <summary>
    /// Current destination: when set, OwnerUpdate follows it, otherwise the enemy free-roams. If it
    /// is the same transform as Target, the stopping distance becomes DistanceToTarget.
    /// </summary>
    public Transform waypoint;

    /// <summary>
    /// When set, the enemy aims at it, can fire within ShootingRange, and stops waypoint cover
    /// waiting.
    /// </summary>
    public Transform Target;

    Transform mainPlayer;

    Animator anim;
    /// <summary>
    /// Snapshot of animator layer 2, which FireDetect checks for the shooting state.
    /// </summary>
    AnimatorStateInfo stateInfo;

    [Header("Weapon Settings")]
    public Transform Gun;

    /// <summary>
    /// Gun is reparented here and snapped to this position and rotation whenever its position
    /// differs.
    /// </summary>
    public Transform HandPosition;

    /// <summary>
    /// Chooses which animator state FireDetect waits for: "Shoot Rifle" when true, "Shoot Pistol"
    /// otherwise.
    /// </summary>
    public bool GunIsRifle;

    NavMeshAgent Agent;

    CapsuleCollider CC;

    [Header("Firing Setting")]

    public AudioSource audioSource;

    public GameObject MuzzleFlash;
    float damage;

    /// <summary>
    /// Only the local raycast in firing uses this mask; firingPhoton casts against default layers.
    /// </summary>
    [SerializeField]
    LayerMask hitMask;

    public GameObject hitEffect;
    public GameObject missEffect;
    public GameObject BrickEffect;
    public GameObject MetalEffect;
    public GameObject woodEffect;
    public GameObject waterEffect;
    public GameObject glassEffect;
    public GameObject dirtEffect;

    /// <summary>
    /// Scales MyWeapon.Damage before the hitbox's own bonus is added.
    /// </summary>
    public float DamageMultiplier = .5f;
    public float FireRateMultiplier = .5f;
    public float AudioVolume = 1f;

    public float hitEffectDestroyTime = 1f;
    public string hitEffectTag = "HitBox";

    /// <summary>
    /// Lifetime of every muzzle flash, hit and miss effect spawned by firing.
    /// </summary>
    public float missEffectDestroyTime = 1f;
    public float timeToDestroyAfterHitting = .5f;
    /// <summary>
    /// Stopping distance used when waypoint is Target, so a chase halts this far away; any other
    /// waypoint uses DistanceToWaypoint.
    /// </summary>
    public float DistanceToTarget = 10f;
    public float DistanceToWaypoint = 2f;

    [Header("Controlled Values")]
    public Health health;
    /// <summary>
    /// Radius of the sphere Freeroam samples a new NavMesh point from, every wanderTimer seconds.
    /// </summary>
    public float wanderRadius;

    public float wanderTimer;

    Vector3 MoveTarget;


    /// <summary>
    /// Subtracted from the signed yaw to Target to give Angle while standing; OffsetXcrouch
    /// replaces it while crouching. OffsetY and OffsetYcrouch do the same for AngleY.
    /// </summary>
    [Tooltip("The offset for Direction in 'X' Detection")]
    public float OffsetX;

    [Tooltip("The offset for Direction in 'Y' Detection")]
    public float OffsetY;

    [Tooltip("The offset for Direction in 'X' Detection")]
    public float OffsetXcrouch;

    [Tooltip("The offset for Direction in 'Y' Detection")]
    public float OffsetYcrouch;


    /// <summary>
    /// Subtracted from the signed travel turn angle to give Turn.
    /// </summary>
    [Tooltip("The offset for Anlge in 'X' Detection")]
    public float OffsetXAngle;


    /// <summary>
    /// When true, DetectArea makes the enemy crouch whenever a NavMesh area named Cover lies within
    /// 2 units.
    /// </summary>
    public bool canCover;

    /// <summary>
    /// WeaponInfo on Gun; it is read only on paths that first check Gun or null-check it, so a Gun
    /// needs this component.
    /// </summary>
    WeaponInfo MyWeapon;

    AIFeatures aiFeatures;

    /// <summary>
    /// SpeedChange switches the agent between walkSpeed and RunSpeed.
    /// </summary>
    [Tooltip("The Movement Speed when walking")]
    public float walkSpeed = 2;
    [Tooltip("The Movement Speed when running")]
    public float RunSpeed = 5;
    [Tooltip("The turning Speed when moving")]
    public float turnSpeed = 5;

    /// <summary>
    /// Units per second from DetectSpeed; RotationFunc and DetectTurnAngle treat values above 1 as
    /// moving.
    /// </summary>
    [Header("Detection Values")]
    [Tooltip("The Movement Speed")]
    public float instantaneousSpeed;
    public float Angle;

    /// <summary>
    /// AggresiveTasks only allows firing within ShootingRange of Target. SpeedChange walks below
    /// RunningRange of path left and runs beyond it.
    /// </summary>
    [Tooltip("The Ground Check transform placed in player settings GameObject")]
    public float ShootingRange = 40f;

    public float RunningRange = 20f;


    public float AngleY;
    float turn;
    Vector3 cross;

    public float Turn;
    float angle;
    Vector3 crossAngle;


    /// <summary>
    /// Set true by AggresiveTasks whenever there is a gun and a Target; RotationFunc then faces
    /// Target instead of the travel direction.
    /// </summary>
    [Tooltip("Aim mode will allow strafe mode while looking in camera direction")]
    public bool aimMode;

    public bool crouchMode;
    public bool fireMode;

    /// <summary>
    /// Firing needs this true together with GameController's IsAlertEnemy.
    /// </summary>
    [HideInInspector]
    public bool hasTarget;

    float TurnY;
    Vector3 crossY;

    /// <summary>
    /// Point one second ahead along the agent's velocity, written by DetectDirection.
    /// </summary>
    Vector3 newPos;
    float moveSpeed;
    Vector3 _position;
    Vector3 _direction;
    Rigidbody rb;
    float timer = 0;

    Vector3 current_pos, last_pos;

    [Tooltip("Assign the player model you are using. Must be placed as a child of this GameObject")]
    public Transform Player;

    void Start()
    {
        Agent = GetComponent<NavMeshAgent>();
        rb = GetComponent<Rigidbody>();

        // Player must be assigned before Start, since the Animator is read from it here.
        anim = Player.GetComponent<Animator>();

        CC = GetComponent<CapsuleCollider>();

        // Without a Gun, MyWeapon stays null and no firing code runs, because both callers of
        // FireDetect check Gun first.
        if (Gun)
        {
            MyWeapon = Gun.GetComponent<WeaponInfo>();
            MyWeapon.GunUser = Player.gameObject;
        }
        Agent.enabled = true;
        // Fallback aim target: DetectRotationY aims at this whenever Target is null.
        mainPlayer = GameController.Instance.mainPlayer.transform;

        aiFeatures = GetComponent<AIFeatures>();

        if (aiFeatures)
        {
            aiFeatures.AddOffScreenIndicator();
        }
    }

    /// <summary>
    /// Only the PhotonView owner, or any instance without a view, runs the owner physics step.
    /// </summary>
    void FixedUpdate()
    {
        if (GetComponent<PhotonView>())
        {
            if (GetComponent<PhotonView>().isMine)
            {
                OwnerFixedUpdate();
            }
        }
        else
        {
            OwnerFixedUpdate();
        }
    }

    /// <summary>
    /// Owner copies run all of the AI. Remote copies only run FireDetect on their own animator
    /// state and pin the gun to the hand.
    /// </summary>
    void Update()
    {
        if (GetComponent<PhotonView>())
        {
            if (GetComponent<PhotonView>().isMine)
            {
                OwnerUpdate();

            }
            else
            {


                if (Gun)
                {

                    if (GunIsRifle)
                    {
                        FireDetect("Shoot Rifle");
                    }
                    else
                    {
                        FireDetect("Shoot Pistol");
                    }

                    if (Gun.transform.position != HandPosition.position)
                    {
                        Gun.rotation = HandPosition.rotation;
                        Gun.position = HandPosition.position;
                    }
                }
            }
        }
        else
        {
            OwnerUpdate();
        }
    }

    void OwnerFixedUpdate()
    {
        if (GetComponent<Health>().alive)
        {
            DetectDirection();
            DetectRotationAngle();

        }
    }

    /// <summary>
    /// RotationFunc and DetectTurnAngle run before DetectDirection and DetectSpeed, so they read
    /// newPos and instantaneousSpeed left by the previous update or FixedUpdate.
    /// </summary>
    void OwnerUpdate()
    {

        if (health.alive)
        {
            if (waypoint != null)
            {
                // The destination is reissued every frame, so a moving waypoint, such as a Target
                // used as waypoint, keeps being chased.
                MoveTarget = waypoint.position;

               
                Agent.SetDestination(MoveTarget);
                if (Target)
                {
                    if (waypoint == Target)
                    {
                        // With the defaults, a chase stops 10 units from Target, while a plain
                        // waypoint stops at 2.
                        Agent.stoppingDistance = DistanceToTarget;
                    }
                    else
                    {
                        Agent.stoppingDistance = DistanceToWaypoint;
                    }
                }
                else
                {
                    Agent.stoppingDistance = DistanceToWaypoint;
                }



            }
            

            else
            {

                Freeroam();
            }

            // Re-enabled every living frame; the death branch turns it off once.
            CC.enabled = true;
            ChangePosition();

            DetectRotationAngle();
            DetectRotationY();
            DetectTurnAngle();
            RotationFunc();

            DetectDirection();
            DetectSpeed();
            AggresiveTasks();
            SpeedChange();
            DetectArea();
        }
        else
        {
            // CC.enabled acts as a once-only latch. Although this branch runs every frame after
            // death, the kill is reported and DestroyEnemy is scheduled a single time, once the
            // Dead flag is set.
            if (Player.GetComponent<Animator>().GetBool("Dead"))
            {
                if (CC.enabled)
                {
                    print("Zalnoro Here");
                    CC.enabled = false;
                    GameController.Instance.missionHandler.EnemyKilled();
                    Invoke("DestroyEnemy", 5);
                    if (aiFeatures)
                    {
                        aiFeatures.RemoveOffScreenIndicator();
                    }
                }
                // Called every dead frame so the agent stays halted.
                Agent.Stop();
            }

        }

    }

    /// <summary>
    /// Runs by name five seconds after death; pickups are shown before the object is destroyed.
    /// </summary>
    void DestroyEnemy()
    {
        if (aiFeatures)
        {
            aiFeatures.ShowPickUpItems();
        }

        Destroy(this.gameObject);


    }

    [SerializeField]
    float wayPointCoverTime = 5;

    /// <summary>
    /// With no target and not firing, the enemy waits wayPointCoverTime seconds (5 by default)
    /// within 0.5 units of where it stops, then moves on to the next waypoint.
    /// </summary>
    void ChangePosition()
    {
        if (Target == null && !fireMode)
        {
            // With DistanceToWaypoint 2, the timer counts while remainingDistance is under 2.5; at
            // 60 frames per second, the default 5-second wait is about 300 frames.
            if (Agent.remainingDistance < Agent.stoppingDistance + .5f)
            {
                coverTimer += Time.deltaTime;
                if (coverTimer >= wayPointCoverTime)
                {
                    SetWayPoint();
                }
            }
        }
    }

    /// <summary>
    /// Picks the child at wayPointIndex, sends the agent there, clears coverTimer and advances the
    /// index with wrap. With 3 children and index 2, child 2 is chosen and the index becomes 3,
    /// then wraps to 0.
    /// </summary>
    public void SetWayPoint()
    {
        if (waypointParent != null)
        {

            print("New wayPoint :" + wayPointIndex);
            if (waypointParent.childCount == 0)
            {
                waypoint = waypointParent;
            }
            else
            {
                waypoint = waypointParent.GetChild(wayPointIndex);
            }

            Agent.SetDestination(waypoint.position);
            coverTimer = 0;
            // Holds only until OwnerUpdate sets the stopping distance again, which is what
            // ChangePosition's cover timer counts against.
            Agent.stoppingDistance = 0;
            wayPointIndex++;


            SetWaypointIndex(wayPointIndex);
        }
        else
        {
            print("Enter Waypoint");
        }
    }

    /// <summary>
    /// Keeps tempIndex while it is below childCount; an index at or past childCount resets to 0.
    /// </summary>
    public void SetWaypointIndex(int tempIndex)
    {
        if (waypointParent.childCount > tempIndex)
            wayPointIndex = tempIndex;
        else
            wayPointIndex = 0;
    }



    /// <summary>
    /// A new point is chosen only every wanderTimer seconds, and the agent keeps its last
    /// destination in between. Because timer starts at 0, the first pick waits a full wanderTimer.
    /// </summary>
    void Freeroam()
    {
        timer += Time.deltaTime;
        if (timer >= wanderTimer)
        {
            MoveTarget = RandomNavSphere(transform.position, wanderRadius, -1);
           
            Agent.SetDestination(MoveTarget);
            timer = 0;
            // Zero stopping distance makes the agent walk right onto the sampled point.
            Agent.stoppingDistance = 0;
        }


    }

    /// <summary>
    /// Adds a random offset of length up to dist to origin, then snaps it to the nearest NavMesh
    /// point within dist. A layermask of -1 accepts every area.
    /// </summary>
    public static Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask)
    {
        Vector3 randomDirection = UnityEngine.Random.insideUnitSphere * dist;

        randomDirection += origin;

        NavMeshHit navHit;

        NavMesh.SamplePosition(randomDirection, out navHit, dist, layermask);

        return navHit.position;
    }


    /// <summary>
    /// On or near a Cover area with canCover, the enemy always crouches. Elsewhere, and whenever
    /// canCover is false, it stands only while reloading or firing and crouches otherwise.
    /// </summary>
    void DetectArea()
    {
        if (canCover)
        {
            // GetAreaFromName returns an area index; shifting 1 by it builds the one-area mask
            // SamplePosition expects.
            int mask = 1 << NavMesh.GetAreaFromName("Cover");

            NavMeshHit hit;
            if (NavMesh.SamplePosition(transform.position, out hit, 2f, mask))
            {

                crouchMode = true;

            }
            else
            {
                if ((MyWeapon && MyWeapon.Setreload) || fireMode)
                {
                    crouchMode = false;
                }
                else
                {
                    crouchMode = true;
                }
            }
        }
        else
        {
            if ((MyWeapon && MyWeapon.Setreload) || fireMode)
            {
                crouchMode = false;
            }
            else
            {
                crouchMode = true;
            }
        }
    }



    /// <summary>
    /// fireMode is true only when Target exists and is within ShootingRange. The Player animator's
    /// BZWep float must also be 0, hasTarget must be set, and GameController must report
    /// IsAlertEnemy; any failed check clears it. FireDetect still runs every frame, since actual
    /// shots follow the animator state.
    /// </summary>
    void AggresiveTasks()
    {
        if (Gun)
        {

            if (Target)
            {

                aimMode = true;

                // Squared distances avoid a square root: with ShootingRange 40, a target 30 units
                // away gives 900 < 1600.
                if ((transform.position - Target.transform.position).sqrMagnitude < Mathf.Pow(ShootingRange, 2))
                {

                    if (Player.GetComponent<Animator>().GetFloat("BZWep") == 0)
                    {


                        if (hasTarget && GameController.Instance.IsAlertEnemy)
                        {
                            fireMode = true;
                        }
                        else
                        {
                            fireMode = false;
                        }
                    }
                    else
                    {
                        fireMode = false;
                    }




                }
                else
                {
                    fireMode = false;
                }




            }
            else
            {
                fireMode = false;
            }



            if (GunIsRifle)
            {
                FireDetect("Shoot Rifle");
            }
            else
            {
                FireDetect("Shoot Pistol");
            }

            Gun.parent = HandPosition;

            if (Gun.transform.position != HandPosition.position)
            {
                Gun.rotation = HandPosition.rotation;
                Gun.position = HandPosition.position;
            }
        }

    }

    /// <summary>
    /// Uses path distance left, not straight-line distance: with the defaults, more than 20 units
    /// left runs at 5, otherwise the agent walks at 2.
    /// </summary>
    void SpeedChange()
    {
        if (Agent.remainingDistance < RunningRange)
        {
            Agent.speed = walkSpeed;
        }
        else
        {
            Agent.speed = RunSpeed;
        }
    }

    /// <summary>
    /// Callers subtract transform.position from newPos to get the current travel direction.
    /// </summary>
    void DetectDirection()
    {
        newPos = (Agent.velocity * 1) + Agent.transform.position;

    }

    /// <summary>
    /// Speed is displacement over frame time: moving 0.05 units in a 0.02-second frame gives 2.5.
    /// last_pos starts at the origin, so the first reading can be large.
    /// </summary>
    void DetectSpeed()
    {
        current_pos = transform.position;
        this.instantaneousSpeed = (current_pos - last_pos).magnitude / Time.deltaTime;
        last_pos = current_pos;
    }

    /// <summary>
    /// Falls back to the main player when there is no Target. TurnY is the angle from this object's
    /// up axis to the target, so 90 is level and smaller is above. With OffsetY 90, a level target
    /// gives AngleY 0, and one 30 degrees above gives 30.
    /// </summary>
    void DetectRotationY()
    {
        Transform aimTarget = Target == null ? mainPlayer : Target;
        Vector3 targetPos = aimTarget.position - transform.position;

        TurnY = Vector3.Angle(transform.up, targetPos);
        crossY = Vector3.Cross(transform.up, targetPos);



        if (!crouchMode)
        {
            AngleY = -(TurnY - OffsetY);
        }
        else
        {
            AngleY = -(TurnY - OffsetYcrouch);
        }
    }

    /// <summary>
    /// Runs in both FixedUpdate and Update and leaves Angle unchanged without a Target. The lerp
    /// only tests whether Player already matches the yaw-only target rotation; if it does, turn is
    /// 0.
    /// </summary>
    void DetectRotationAngle()
    {
        if (Target)
        {
            Vector3 targetPos = Target.position - transform.position;
            Quaternion targetRot = Quaternion.LookRotation(targetPos);

            targetRot.x = 0f;
            targetRot.z = 0f;
            Quaternion currentrot = Quaternion.Lerp(Player.rotation, targetRot, Time.deltaTime * 2);


            if (Player.rotation != currentrot)
            {
                // The signed angle is negative when the cross product's y is below 0, which means
                // the target is to the left. A target 30 degrees to the right gives turn 30, and
                // with OffsetX 0, Angle 30.
                turn = Vector3.Angle(Player.forward, targetPos);
                cross = Vector3.Cross(Player.forward, targetPos);
                if (cross.y < 0)
                {
                    turn = -turn;
                }
            }
            else
            {
                turn = 0;
            }

            if (!crouchMode)
            {
                Angle = turn - OffsetX;
            }
            else
            {
                Angle = turn - OffsetXcrouch;
            }
        }

    }

    /// <summary>
    /// Outside aim mode, the model turns toward its travel direction only above 1 unit per second,
    /// so a stopped agent keeps its heading. In aim mode it turns toward Target on the horizontal
    /// plane unless Target is within 1 unit. At 60 frames per second and turnSpeed 5, each frame
    /// closes about 8 percent of the remaining rotation.
    /// </summary>
    void RotationFunc()
    {
        if (!aimMode)
        {
            if (instantaneousSpeed > 1)
            {
                Vector3 targetPos = newPos - transform.position;

                Quaternion targetRot = Quaternion.LookRotation(targetPos);

                Player.rotation = Quaternion.Lerp(Player.rotation, targetRot, Time.deltaTime * turnSpeed);



            }
        }
        else
        {
            if (Target)
            {
                if ((transform.position - Target.transform.position).sqrMagnitude > Mathf.Pow(1, 2))
                {

                    Vector3 targetPos = Target.position - Player.position;
                    targetPos.y = 0;
                    Quaternion toRotation = Quaternion.LookRotation(targetPos);
                    Player.rotation = Quaternion.Lerp(Player.rotation, toRotation, Time.deltaTime * turnSpeed);

                }

            }
        }

    }

    /// <summary>
    /// Signed yaw from Player's facing to the travel direction, computed only while following a
    /// waypoint; it is 0 below 1 unit per second. Turn keeps its last value while free-roaming.
    /// </summary>
    void DetectTurnAngle()
    {
        if (waypoint != null)
        {
            Vector3 targetPos = newPos - transform.position;

            if (instantaneousSpeed > 1)
            {
                angle = Vector3.Angle(Player.forward, targetPos);
                crossAngle = Vector3.Cross(Player.forward, targetPos);
                if (crossAngle.y < 0)
                {
                    angle = -angle;
                }
            }
            else
            {
                angle = 0;
            }


            Turn = angle - OffsetXAngle;
        }
    }

    /// <summary>
    /// A shot needs animator layer 2 in StateName, MyWeapon.nextFire passed and ammo left; with no
    /// ammo, recoil only recovers. Either way, nextFire advances by fireRate, one round is removed
    /// if any remain, and gunShot plays. Leaving the state zeroes the weapon's X and Y rotation.
    /// </summary>
    void FireDetect(string StateName)
    {
        stateInfo = anim.GetCurrentAnimatorStateInfo(2);

        if (stateInfo.IsName(StateName))
        {
            if (Time.time > MyWeapon.nextFire)
            {
                if (MyWeapon.AmmoLeft > 0)
                {
                    // Remote copies also reach the networked branch. firingPhoton does nothing for
                    // them, but recoil, ammo use and sound below still run on that copy.
                    if (!GetComponent<PhotonView>())
                    {
                        firing();
                        MyWeapon.currentRecoilZPos -= MyWeapon.recoilAmount;
                        MyWeapon.BulletSpray();
                    }

                    else
                    {
                        firingPhoton();
                        MyWeapon.currentRecoilZPos -= MyWeapon.recoilAmount;
                        MyWeapon.BulletSpray();
                    }
                }
                else
                {
                    // Recoil
                    MyWeapon.currentRecoilZPos = Mathf.SmoothDamp(MyWeapon.currentRecoilZPos, 0, ref MyWeapon.currentRecoilZPosV, MyWeapon.recoilRecoverTime);
                }


                MyWeapon.nextFire = Time.time + MyWeapon.fireRate;
                // Guarded so AmmoLeft stays at zero instead of going negative.
                MyWeapon.AmmoLeft -= MyWeapon.AmmoLeft > 0 ? 1 : 0;

                if (audioSource != null)
                {
                    audioSource.PlayOneShot(MyWeapon.gunShot);
                }
            }

           
        }
        else
        {
            MyWeapon.XRotation = 0;
            MyWeapon.YRotation = 0;
        }

        MyWeapon.currentRecoilZPos = Mathf.SmoothDamp(MyWeapon.currentRecoilZPos, 0, ref MyWeapon.currentRecoilZPosV, MyWeapon.recoilRecoverTime);
    }

    /// <summary>
    /// Casts up to 1000 units along bulletspawn.forward against hitMask. A Hitmark belonging to
    /// another character gets a hit effect and, while alive, damage; hits on this object's own
    /// Health are skipped. Other hits push non-kinematic rigidbodies and spawn a surface effect.
    /// </summary>
    void firing()
    {
        GameObject muzzle = Instantiate(MuzzleFlash, MyWeapon.bulletspawn.position, MyWeapon.bulletspawn.rotation);
        Destroy(muzzle, missEffectDestroyTime);

        Ray ray = new Ray(MyWeapon.bulletspawn.position, MyWeapon.bulletspawn.forward);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000f, hitMask))
        {
            print("Enemy Hit :" + hit.collider.name);
            if (hit.collider.gameObject.GetComponent<Hitmark>())
            {

                if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject != this.gameObject)
                {
                    GameObject hitEffect1 = Instantiate(hitEffect, hit.point, transform.rotation);
                    Destroy(hitEffect1, missEffectDestroyTime);

                    if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.alive)
                    {
                        // AllBuffered runs Takedamage on every client and also keeps it for
                        // clients that join later.
                        if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>())
                        {
                            damage = MyWeapon.Damage * DamageMultiplier;

                            // Damage equals weapon damage times DamageMultiplier, plus the
                            // hitbox's own additive bonus; with damage 20, multiplier 0.5 and
                            // bonus 5 the result is 15. A shooter without a PhotonView passes
                            // viewID 0.
                            hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage + hit.collider.gameObject.GetComponent<Hitmark>().DamageMultiplier, this.GetComponent<PhotonView>() ? this.GetComponent<PhotonView>().viewID : 0);
                        }
                        else
                        {
                            damage = MyWeapon.Damage * DamageMultiplier;
                            hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.Takedamage(damage + hit.collider.gameObject.GetComponent<Hitmark>().DamageMultiplier);
                        }

                      
                    }

                   
                }
            }

            // If Hitmark is Not Found
            else
            {
                if (hit.collider)
                {
                    if (hit.collider.gameObject.GetComponent<Rigidbody>())
                    {
                        if (!hit.collider.gameObject.GetComponent<Rigidbody>().isKinematic)
                        {
                            // The push points from this enemy to the hit object's pivot, not along
                            // the ray.
                            Vector3 dir = hit.transform.position - transform.position;
                            dir = dir.normalized;

                            hit.rigidbody.AddForce(dir * 500);
                        }
                    }

                    // Miss Effects
                    if (!hit.collider.GetComponent<SurfaceType>())
                    {
                        // Effects sit 0.01 units off the surface along its normal and face
                        // outward.
                        GameObject missEffect1 = Instantiate(missEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                        Destroy(missEffect1, missEffectDestroyTime);
                    }
                    else
                    {
                        // A SurfaceType matching none of the six checked values spawns no effect.
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.brick)
                        {
                            GameObject missEffect1 = Instantiate(BrickEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                            Destroy(missEffect1, missEffectDestroyTime);
                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.metal)
                        {
                            GameObject missEffect1 = Instantiate(MetalEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                            Destroy(missEffect1, missEffectDestroyTime);
                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.wood)
                        {
                            GameObject missEffect1 = Instantiate(woodEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                            Destroy(missEffect1, missEffectDestroyTime);
                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.water)
                        {
                            GameObject missEffect1 = Instantiate(waterEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                            Destroy(missEffect1, missEffectDestroyTime);
                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.glass)
                        {
                            GameObject missEffect1 = Instantiate(glassEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                            Destroy(missEffect1, missEffectDestroyTime);
                        }

                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.dirt)
                        {
                            GameObject missEffect1 = Instantiate(dirtEffect, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal));
                            Destroy(missEffect1, missEffectDestroyTime);
                        }
                    }



                }
            }
        }
    }


    /// <summary>
    /// Owner-only networked shot. Effects go through PhotonNetwork.Instantiate, which looks prefabs
    /// up by name, and are not given a lifetime here. Unlike firing, the raycast has no mask or
    /// distance limit, and the Takedamage RPC carries only the damage.
    /// </summary>
    void firingPhoton()
    {
        if (GetComponent<PhotonView>().isMine)
        {
            PhotonNetwork.Instantiate(MuzzleFlash.name, MyWeapon.bulletspawn.position, MyWeapon.bulletspawn.rotation, 0);


            Ray ray = new Ray(MyWeapon.bulletspawn.position, MyWeapon.bulletspawn.forward);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // A CarHealth collider takes the unscaled weapon damage through its own
                // PhotonView; the Hitmark check below still runs on the same hit.
                if (hit.collider.GetComponent<CarHealth>())
                {
                    damage = MyWeapon.Damage;
                    hit.collider.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage);
                }

                if (hit.collider.gameObject.GetComponent<Hitmark>())
                {

                    if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject != this.gameObject)
                    {
                        PhotonNetwork.Instantiate(hitEffect.name, hit.point, transform.rotation, 0);

                        if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.alive)
                        {
                            damage = MyWeapon.Damage * DamageMultiplier;
                            if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>())
                            {
                                hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage + hit.collider.gameObject.GetComponent<Hitmark>().DamageMultiplier);
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.Takedamage(damage + hit.collider.gameObject.GetComponent<Hitmark>().DamageMultiplier);
                            }
                        }
                    }
                }

                // If Hitmark is Not Found
                else
                {
                    if (hit.collider.gameObject.GetComponent<Rigidbody>())
                    {
                        Vector3 dir = hit.transform.position - transform.position;
                        dir = dir.normalized;

                        hit.rigidbody.AddForce(dir * 500);
                    }

                    // Miss Effects
                    if (!hit.collider.GetComponent<SurfaceType>())
                    {
                        PhotonNetwork.Instantiate(missEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);
                    }
                    else
                    {
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.brick)
                        {
                            PhotonNetwork.Instantiate(BrickEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);

                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.metal)
                        {
                            PhotonNetwork.Instantiate(MetalEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);

                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.wood)
                        {
                            PhotonNetwork.Instantiate(woodEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);

                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.water)
                        {
                            PhotonNetwork.Instantiate(waterEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);

                        }
                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.glass)
                        {
                            PhotonNetwork.Instantiate(glassEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);

                        }

                        if (hit.collider.GetComponent<SurfaceType>().TypeOfSurface == Surface.dirt)
                        {
                            PhotonNetwork.Instantiate(dirtEffect.name, hit.point + (hit.normal * 0.01f), Quaternion.LookRotation(hit.normal), 0);

                        }
                    }



                }
            }


        }
    }




}
