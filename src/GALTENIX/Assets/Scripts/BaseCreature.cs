/*
 * Drives a wandering creature. FixedUpdate raises hunger, loneliness and fatigue and moves the
 * creature toward Target. Update plays ambient sounds, checks the player's distance and ticks a
 * behavior tree built in Awake. The tree's action methods read those needs and set shared state
 * (Target, moving, fleeing, currentIcon, actionDuration), which FixedUpdate and OnGUI act on.
 * Nearby creatures are tracked through trigger colliders, and known resource nodes pass from a
 * teaching creature to a learning one; as an Agent, each creature holds its own tree counters.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BaseCreature : Agent
{
    //stats
    public float hunger;
    static float hostileThreshold = 5;
    static float cowardlyThreshold = 3;
    public float hungerThreshold;

    public float lonleyness;
    public float lonleynessThreshold;
    
    public float fatigue;
    public float fatigueThreshold;

    public float hostility;
    

    /// <summary>
    /// Elapsed scaled time of whichever timed action is running. All timed actions share it, and it
    /// is reset only when one finishes, so time built up by an interrupted action carries into the
    /// next.
    /// </summary>
    float actionDuration;
    /// <summary>
    /// Durations are compared with actionDuration, which grows by deltaTime times 1 to 2 each
    /// frame, so eating's 10 takes between 5 and 10 seconds.
    /// </summary>
    static float eatDuration = 10;
    static float learningDuration = 0.8f;
    static float studyDuration = 3.5f;
    static float teachDuration = 10;
    static float sleepDuration = 20;
    static float playDuration = 3;
    /// <summary>
    /// Creatures whose colliders overlap this one's trigger, added by OnTriggerEnter and removed by
    /// OnTriggerExit.
    /// </summary>
    List<BaseCreature> NearbyPeers;


    public Organism organismData;
    //creature traits
    public int favoriteResourceType;
    public List<ResourceNode> KnownResourceNodes;

    public Vector3 Target;
    public Transform playerTransform;

    bool moving;
    bool teaching;
    bool playerNearby;
    bool fleeing;

    Vector3 movementVec;
    Texture2D currentIcon;

    public Texture2D sleepIcon;
    public Texture2D playIcon;
    public Texture2D teachIcon;
    public Texture2D studyIcon;
    public Texture2D learnIcon;
    public Texture2D eatIcon;

    public AudioClip[] sounds;
    public AudioSource source;
    /// <summary>
    /// Grows by 0 to 4 each frame; a sound can play once it reaches 500.
    /// </summary>
    float soundCounter;

    public Vector3 home;



    BehavioralTree behaviorTree;
    void Awake()
    {
        // The root sequence starts with a Paralell whose master, detectPlayer, stays Running while
        // the player is far away, so the sequence stays on it and each tick also steps the
        // activity selector. The selector tries learning, teaching, sleeping when fatigued, eating
        // when hungry and finally playing, moving to the next option only when one fails. When the
        // player comes within range, the master succeeds and the Paralell resets the activities.
        // The next ticks pick a flee target and walk to it, and then the sequence restarts.
        behaviorTree = new BehavioralTree(
            new Sequence().addNode(
                new Paralell().setMaster(
                    new ActionNode(detectPlayer, "Detect Player"))
                .setSyncronusNode(
                    new Selector()
                        .addNode(
                            new Sequence().addNode(
                                new ActionNode(canLearnNearby, "can Learn"))
                            .addNode(
                                new ActionNode(study, "studying"))
                            .addNode(
                                new ActionNode(learn, "learn")))
                        .addNode(
                            new Sequence().addNode(
                                new ActionNode(canTeachNearby, "can Teach"))
                            .addNode(
                                new ActionNode(Teach, "Teaching")))
                        .addNode(
                            new Sequence().addNode(
                                new ActionNode(isFatigued, "is Fatigued"))
                            .addNode(
                                new ActionNode(targetHome, "Target Home"))
                            .addNode(
                                new ActionNode(goToTarget, "go to Target"))
                            .addNode(
                                new ActionNode(sleep, "Sleep")))
                        .addNode(
                            new Sequence().addNode(
                                new ActionNode(isHungry, "is Hungry"))
                            .addNode(
                                new ActionNode(ResourcesAvailable, "Resources Available"))
                            .addNode(
                                new ActionNode(goToTarget, "Go To Target"))
                            .addNode(
                                new ActionNode(Eat, "Eat")))
                        .addNode(
                            new Sequence().addNode(
                                new ActionNode(Playing, "play"))
                            )))
                .addNode(
                    new ActionNode(fleeTarget, "find flee target"))
                .addNode(
                    new ActionNode(goToTarget, "goToTarget")));

    }

    void Start()
    {
        // FindWithTag needs an object tagged Player in the scene, because its transform is read
        // every frame.
        animation.CrossFade("idle");
        playerTransform = GameObject.FindWithTag("Player").transform;
        NearbyPeers = new List<BaseCreature>();        
        // CreatureSpawner calls AddResource right after Instantiate, before Start runs, so an
        // existing list is kept rather than replaced.
        if (KnownResourceNodes == null) KnownResourceNodes = new List<ResourceNode>();        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Creature")
        {
            NearbyPeers.Add((BaseCreature)other.GetComponent(typeof(BaseCreature)));
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Creature")
        {
            NearbyPeers.Remove((BaseCreature)other.GetComponent(typeof(BaseCreature)));
        }
    }

    public void AddResource(ResourceNode node)
    {
        // This can run before Start (see CreatureSpawner), so the list is created here when
        // needed.
        if (KnownResourceNodes == null)
        {
            KnownResourceNodes = new List<ResourceNode>();
        }
        KnownResourceNodes.Add(node);
    }
    
    void Update()
    {
        
        // A sound plays only when the player is within 80 units; otherwise the counter keeps
        // growing and a sound plays as soon as the player comes into range.
        if (soundCounter >= 500)
        {
            float playerDist = Vector3.Magnitude(playerTransform.position - transform.position);
            if (playerDist < 80)
            {
                source.clip = sounds[UnityEngine.Random.Range(0, sounds.Length)];
                soundCounter = 0;
                // Volume rises as the player gets closer: at 40 units it is 1 - 0.5 + 0.2 = 0.7,
                // and at 80 units it is 0.2.
                source.volume = (1.0f-(playerDist/80.0f))+0.2f;
                source.PlayOneShot(sounds[UnityEngine.Random.Range(0, sounds.Length)]);
            }
            

        }

        soundCounter += UnityEngine.Random.Range(0,5);


       // Within 18 units the player counts as nearby, which lets detectPlayer succeed and the tree
       // turn to fleeing; the activity icon is hidden.
       if (Vector3.Magnitude(playerTransform.position - transform.position) <= 18.0f)
        {
                currentIcon = null;
                playerNearby = true;                                  
        }
        else
        {
            playerNearby = false;
        }
        behaviorTree.Tick(this, null);

    }

    void FixedUpdate()
    {
        // Runs each physics step: hunger gains 0.01 to 0.1, loneliness far less, and fatigue a
        // fixed 0.01 plus 0.001 more while moving.
        hunger += UnityEngine.Random.Range(0.01f,0.1f);
        lonleyness += UnityEngine.Random.Range(0.0001f, 0.001f);

        fatigue += 0.01f;

        if (moving)
        {
            float sprint=0;
            if (fleeing)
            {
                sprint = 0.2f;
            }

            // Only x and z of movementVec are used, scaled by 0.2 per step, or 0.4 while fleeing.
            transform.Translate(new Vector3(movementVec.x * (0.2f + sprint), 0, movementVec.z * (0.2f + sprint)));
            fatigue += 0.001f;
        }
          
    }

    void OnGUI()
    {
        Vector2 stickPos = Camera.main.WorldToScreenPoint(transform.position);
        // WorldToScreenPoint measures y from the bottom of the screen while GUI measures it from
        // the top, so y is flipped.
        stickPos = new Vector2(stickPos.x, Screen.height - stickPos.y);

        if (currentIcon != null)
        {
            
            // Draws a 64 by 64 icon centred horizontally on the creature, 20 pixels above its
            // screen point.
            Rect position = new Rect(stickPos.x- (64.0f/2.0f), stickPos.y-20, 64, 64);
            GUI.Label(position, currentIcon);
        }
    }



    /// <summary>
    /// Returns Running rather than Failure while the player is away, so the Paralell and the root
    /// sequence stay on this step instead of failing.
    /// </summary>
    BehaviorLibrary.BehaviorResult detectPlayer(Agent agent, object data)
    {
        if (playerNearby)
        {
            return BehaviorLibrary.BehaviorResult.Success;
        }
        else
        {
            return BehaviorLibrary.BehaviorResult.Running;
        }
    }

    /// <summary>
    /// Succeeds when hostility is at least 5, while isCowardly succeeds at 3 or less, so values
    /// between 3 and 5 pass neither check.
    /// </summary>
    BehaviorLibrary.BehaviorResult isHostile(Agent agent, object data)
    {
        if (hostility >= hostileThreshold) return BehaviorLibrary.BehaviorResult.Success;
        else return BehaviorLibrary.BehaviorResult.Failure;
    }


    BehaviorLibrary.BehaviorResult isCowardly(Agent agent, object data)
    {
        if (hostility <= cowardlyThreshold) return BehaviorLibrary.BehaviorResult.Success;
        else return BehaviorLibrary.BehaviorResult.Failure;
    }

    /// <summary>
    /// Each need check succeeds only strictly above its threshold; a failing check makes its
    /// sequence fail, and the selector then tries the next activity.
    /// </summary>
    BehaviorLibrary.BehaviorResult isHungry(Agent agent, object data)
    {
        if (hunger > hungerThreshold) return BehaviorLibrary.BehaviorResult.Success;
        else return BehaviorLibrary.BehaviorResult.Failure;
    }

    BehaviorLibrary.BehaviorResult isLonley(Agent agent, object data)
    {
        if (lonleyness > lonleynessThreshold) return BehaviorLibrary.BehaviorResult.Success;
        else return BehaviorLibrary.BehaviorResult.Failure;
    }

    BehaviorLibrary.BehaviorResult isFatigued(Agent agent, object data)
    {
        if (fatigue > fatigueThreshold) return BehaviorLibrary.BehaviorResult.Success;
        else return BehaviorLibrary.BehaviorResult.Failure;
    }

    /// <summary>
    /// Picks a random node of the favourite type on every call and always succeeds. The target is
    /// set at this creature's own height, so goToTarget measures only horizontal distance.
    /// </summary>
    BehaviorLibrary.BehaviorResult ResourcesAvailable(Agent agent, object data)
    {
        Target = ResourceNodes.GetInstance().GetRandomResourceNode(favoriteResourceType).getPosition();
        Target.y = transform.position.y;

        return BehaviorLibrary.BehaviorResult.Success;
    }

    /// <summary>
    /// Succeeds if any nearby peer lacks any node this creature knows.
    /// </summary>
    BehaviorLibrary.BehaviorResult canTeachNearby(Agent agent, object data)
    {
        foreach (BaseCreature peer in NearbyPeers)
        {
            foreach (ResourceNode node in KnownResourceNodes)
            {
                if (!peer.KnownResourceNodes.Contains(node))
                {
                    return BehaviorLibrary.BehaviorResult.Success;
                }
            }
        }

        return BehaviorLibrary.BehaviorResult.Failure;
    }

    /// <summary>
    /// Only peers currently inside Teach, with teaching set, count as sources.
    /// </summary>
    BehaviorLibrary.BehaviorResult canLearnNearby(Agent agent, object data)
    {
        foreach (BaseCreature peer in NearbyPeers)
        {
            if (peer.teaching)
            {
                foreach (ResourceNode node in peer.KnownResourceNodes)
                {
                    if (!KnownResourceNodes.Contains(node))
                    {
                        return BehaviorLibrary.BehaviorResult.Success;
                    }
                }
            }
        }

        return BehaviorLibrary.BehaviorResult.Failure;
    }
    //Movement

    BehaviorLibrary.BehaviorResult fleeTarget(Agent agent, object data)
    {
        // Sets Target 100 units directly away from the player, kept at this height; fleeing
        // doubles the speed until goToTarget arrives.
        Target = transform.position + Vector3.Normalize(transform.position - playerTransform.position) * 100.0f;
        Target.y = transform.position.y;

        organismData.m_behaviour = "fleeing";
        fleeing = true;

        return BehaviorLibrary.BehaviorResult.Success;
    }

    /// <summary>
    /// Returns Running while the target is more than 5 units away on the horizontal plane, setting
    /// the direction FixedUpdate moves along. Within 5 units it stops movement and clears fleeing.
    /// </summary>
    BehaviorLibrary.BehaviorResult goToTarget(Agent agent, object data)
    {
        Vector3 targetM = new Vector3(Target.x, transform.position.y, Target.z);
        Vector3 magnitudeVec = targetM - transform.position;

        if (Vector3.Magnitude(magnitudeVec) > 5.0f)
        {
            moving = true;
            movementVec = Vector3.Normalize(magnitudeVec);
            organismData.m_behaviour = "Going somwhere";
            return BehaviorLibrary.BehaviorResult.Running;
        }
        else
        {
            fleeing = false;
            moving = false;
            return BehaviorLibrary.BehaviorResult.Success;
        }
    }

    BehaviorLibrary.BehaviorResult targetHome(Agent agent, object data)
    {
        Target = home;
        Target.y = transform.position.y;

        return BehaviorLibrary.BehaviorResult.Success;
    }

    BehaviorLibrary.BehaviorResult spiralMovement(Agent agent, object data)
    {
        moving = true;
        return BehaviorLibrary.BehaviorResult.Running;
    }

    BehaviorLibrary.BehaviorResult stopMoving(Agent agent, object data)
    {
        moving = false;
        return BehaviorLibrary.BehaviorResult.Success;
    }

    //Events    
    BehaviorLibrary.BehaviorResult Playing(Agent agent, object data)
    {
        // Each timed action follows one pattern: show an icon and add scaled time; once past the
        // duration, reset actionDuration and clear the icon, then succeed.
        currentIcon = playIcon;
        actionDuration += Time.deltaTime * UnityEngine.Random.Range(1.0f, 2.0f);
        if (actionDuration > playDuration)
        {
            actionDuration = 0;
            currentIcon = null;
            return BehaviorLibrary.BehaviorResult.Success;
        }
        else
        {
            organismData.m_behaviour = "Playing";
            return BehaviorLibrary.BehaviorResult.Running;
        }
    }

    BehaviorLibrary.BehaviorResult Teach(Agent agent, object data)
    {
        
        // teaching stays true while this runs, which lets nearby creatures' canLearnNearby and
        // learn use this creature as a source.
        teaching = true;
        currentIcon = teachIcon;
        actionDuration += Time.deltaTime * UnityEngine.Random.Range(1.0f, 2.0f);
        if (actionDuration > teachDuration)
        {
            actionDuration = 0;
            teaching = false;
            currentIcon = null;
            return BehaviorLibrary.BehaviorResult.Success;
        }
        else
        {
            return BehaviorLibrary.BehaviorResult.Running;
        }
    }

    BehaviorLibrary.BehaviorResult study(Agent agent, object data)
    {
        currentIcon = studyIcon;
        actionDuration += Time.deltaTime * UnityEngine.Random.Range(1.0f, 2.0f);
        if (actionDuration > studyDuration)
        {
            actionDuration = 0;
            currentIcon = null;
            return BehaviorLibrary.BehaviorResult.Success;
        }
        else
        {
            organismData.m_behaviour = "Studying";
            return BehaviorLibrary.BehaviorResult.Running;
        }

    }

    BehaviorLibrary.BehaviorResult learn(Agent agent, object data)
    {
        currentIcon = learnIcon;
        actionDuration += Time.deltaTime*UnityEngine.Random.Range(1.0f, 2.0f);
        // After 0.8 scaled seconds it copies the first node a teaching peer knows and this
        // creature lacks, then succeeds. If no such node remains, the timer has still been reset,
        // so it keeps returning Running and tries again after another period.
        if (actionDuration > learningDuration)
        {
            actionDuration = 0;
            currentIcon = null;
            foreach (BaseCreature peer in NearbyPeers)
            {
                if (peer.teaching == true)
                {
                    foreach (ResourceNode node in peer.KnownResourceNodes)
                    {
                        if (KnownResourceNodes.Contains(node) == false)
                        {
                            KnownResourceNodes.Add(node);
                            return BehaviorLibrary.BehaviorResult.Success;
                        }
                    }
                }
            }
        }

        organismData.m_behaviour = "Learning";
        return BehaviorLibrary.BehaviorResult.Running;        
    }

    BehaviorLibrary.BehaviorResult sleep(Agent agent, object data)
    {
        currentIcon = sleepIcon;
        actionDuration += Time.deltaTime * UnityEngine.Random.Range(1.0f, 2.0f);

        if (actionDuration > sleepDuration)
        {
            actionDuration = 0;
            // Finishing sleep clears fatigue, and finishing Eat clears hunger, so each need check
            // fails until its value climbs past the threshold again.
            fatigue = 0.0f;
            currentIcon = null;
            return BehaviorLibrary.BehaviorResult.Success;
        }
        else
        {

            organismData.m_behaviour = "Sleeping";
            return BehaviorLibrary.BehaviorResult.Running;                  
        }
    }

    BehaviorLibrary.BehaviorResult Eat(Agent agent, object data)
    {
        currentIcon = eatIcon;
        actionDuration += Time.deltaTime * UnityEngine.Random.Range(1.0f, 2.0f);
        if (actionDuration > eatDuration)
        {
            actionDuration = 0;
            hunger = 0;
            currentIcon = null;
            return BehaviorLibrary.BehaviorResult.Success;
        }
        else
        {
            organismData.m_behaviour = "Eating";
            return BehaviorLibrary.BehaviorResult.Running;
        }

        
    }
}
