/*
 * Drives a zombie with a CharacterController. While the car is inside this object's trigger and
 * the garage flag is off, it turns toward the car's target_zombie child and runs at it. Within 4
 * units it bites on a timer, draining car_live.health and flashing a red overlay. Otherwise it
 * wanders along a heading that a coroutine rerolls. Collisions cost health, and at zero Update
 * spawns blood, counts and saves the kill, sets Spawner2.zombie_ups and destroys the zombie.
 */
using UnityEngine;
using System.Collections;

public class AI_zombie2 : MonoBehaviour
{
    public Transform target;
    public GameObject zombie;
    private GameObject car01;
    public GameObject menugarage1;
    private float CurHealth;
    private float reloadattack;
    public GameObject blood_prefab;
    public Texture2D redtexture;
    private bool redtex_on = false;
    /// <summary>
    /// Set on car01 trigger entry and cleared on exit or while the garage flag is on; it chooses
    /// between chasing and wandering in FixedUpdate.
    /// </summary>
    private bool active_zombie = false;
    public AudioClip zombi_death;
    public AudioClip[] zombi_attack;
    public AudioClip[] zombi_sounds;
    public float moveSpeed = 2;
    public float turnSpeed = 90;

    private CharacterController _controller;
    private Transform _thisTransform;
    private Transform _playerTransform;
    private Vector3 zombie_angle;

    public void Start()
    {
        car01 = GameObject.Find("car01");
        target = car01.transform.Find("target_zombie");
        menugarage1 = GameObject.Find("garage");
        StartCoroutine("Random_angle");
        // Eight health: four collisions between 2 and 15 units/s kill, and so does one above 15,
        // which costs 2 + 8 = 10.
        CurHealth = 8;
        _controller = GetComponent<CharacterController>();
        _thisTransform = transform;
        _playerTransform = target;
    }

    public void Update()
    {
        if (menugarage1.GetComponent<menugarage>().garage)
        {
            //если в гараже - не обращаем на нас внимание
            active_zombie = false;
        }

        // Destroy takes effect after this frame, so Update does not run again and the kill is
        // counted once.
        if (CurHealth <= 0)
        { Instantiate(blood_prefab, transform.position, transform.rotation); 
        menugarage.killed_zombies++;
        PlayerPrefs.SetFloat("check_zombie", menugarage.killed_zombies);
        Spawner2.zombie_ups = true;
        Destroy(gameObject);}
        reloadattack -= Time.deltaTime;
    }

    public void FixedUpdate()
    {
        if (active_zombie)
        {
            Vector3 dirToPlayer = (_playerTransform.position - _thisTransform.position).normalized;
            float angle = Vector3.Angle(_thisTransform.forward, dirToPlayer);

            // The turn is capped at turnSpeed degrees per second. At 90 and a 0.02 s step the cap
            // is 1.8°, so with 30° left the fraction 1.8 / 30 = 0.06 turns exactly 1.8°. When the
            // angle is within the cap, including zero, the zombie snaps to the target rotation
            // instead, so there is no division by zero.
            float maxAngleDelta = turnSpeed * Time.deltaTime;
            Quaternion q = Quaternion.LookRotation(_playerTransform.position - _thisTransform.position);
            if (maxAngleDelta < angle)
                _thisTransform.rotation = Quaternion.Slerp(_thisTransform.rotation, q, maxAngleDelta / angle);
            else
                _thisTransform.rotation = q;

            if (Vector3.Distance(_playerTransform.position, _thisTransform.position) > 4f)
            {
                // двигать вперед
                _controller.Move(_thisTransform.forward * moveSpeed * Time.deltaTime);
                zombie.animation.Play("run");
                redtex_on = false;
                // Resetting to 1.5 while out of range means the first bite comes about 1.4 s after
                // the zombie gets within 4 units, since Update counts this down to 0.1.
                reloadattack = 1.5f;
            }
            else
            {
                redtex_on = false;
                zombie.animation.Play("attack");
                if (reloadattack <= 0.1f)
                {
                    car_live.health -= 2;
                    redtex_on = true;
                    // zombi_attack must not be empty, because the int Random.Range picks an index
                    // from 0 to Length - 1.
                    gameObject.audio.clip = zombi_attack[Random.Range(0, zombi_attack.Length)];
                    gameObject.audio.Play();
                    // Adding 0.8 spaces later bites 0.8 s apart while the zombie stays close.
                    reloadattack += 0.8f;
                }
                else
                {
                    redtex_on = false;
                }
            }
            // CharacterController.Move applies no gravity, so this fixed 10 units/s downward move
            // keeps the zombie on the ground.
            _controller.Move(Vector3.down * 10 * Time.deltaTime);
        }
        else
        {
            _controller.Move(_thisTransform.forward * moveSpeed * Time.deltaTime);
            zombie.animation.Play("run");
            gameObject.transform.localEulerAngles = zombie_angle;
            _controller.Move(Vector3.down * 10 * Time.deltaTime);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (menugarage1.GetComponent<menugarage>().garage)
        {
        }
        else
        if (other.CompareTag("car01"))
        {
            active_zombie = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("car01"))
        {
            active_zombie = false;
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        // A hit above 15 also passes this check, so both blocks run, giving double knockback and a
        // loss of 10 health.
        if (collision.relativeVelocity.magnitude > 2)
        {
            _controller.Move(_thisTransform.forward * -100 * Time.deltaTime);
            _controller.Move(Vector3.up * 50 * Time.deltaTime);
            CurHealth -= 2f;
            gameObject.audio.clip = zombi_death;
            gameObject.audio.Play();
        }
        if (collision.relativeVelocity.magnitude > 15)
        {
            _controller.Move(_thisTransform.forward * -100 * Time.deltaTime);
            _controller.Move(Vector3.up * 50 * Time.deltaTime);
            CurHealth -= 8f;
            gameObject.audio.clip = zombi_death;
            gameObject.audio.Play();
        }
    }
    private IEnumerator Random_angle()
    {
        //ждем первого запуска
        while (true)
        {yield return new WaitForSeconds(Random.Range(2, 11));
        // The int overload of Random.Range excludes the maximum, so the waits last 2 to 10 whole
        // seconds and headings are whole degrees from 0 to 359.
        zombie_angle = new Vector3(0, Random.Range(0, 360), 0);
        gameObject.audio.clip = zombi_sounds[Random.Range(0, zombi_sounds.Length)];
        gameObject.audio.Play();
        }
    }
    void OnGUI()
    {
        if (redtex_on)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), redtexture);
        }
    }
}
