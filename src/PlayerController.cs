/*
 * Handles the player's horizontal movement, jumping with a double jump, knockback and shooting.
 * Input comes from on-screen buttons, the Horizontal axis and public methods that only raise flags
 * such as jump. FixedUpdate consumes these flags and moves the transform and the Rigidbody2D.
 * Animator parameters live on the object tagged "playerchild", and ammo is read from PlayerManager
 * on the same object.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed = 2f;
    public float jumpPower = 6.5f;
    private Rigidbody2D rb2D;
    private Animator anim;
    public bool grounded;
    public bool hit;
    public float fireRate;
    private float nextFire;
    public bool movement = true;
    public bool jump;
    private bool doubleJump;
    //Boton Izq
    public ElementoInteractivo BotonIzq;
    //BotonDer
    public ElementoInteractivo BotonDer;
    public Transform bulletspawner;
    public GameObject bulletPrefab;
    private GameObject PlayerChild;
    public bool SubirP;
    public AudioClip FireAudio;

    // Start is called before the first frame update
    void Start()
    {
        PlayerChild = GameObject.FindGameObjectWithTag("playerchild");
        rb2D = GetComponent<Rigidbody2D>();
        anim = PlayerChild.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("Grounded", grounded);
        anim.SetBool("Hit", hit);
        // Touching ground restores the double jump every frame, so salto allows one extra jump per
        // airborne period.
        if(grounded) {
            doubleJump = true;
        }
    }

    public void Subir() {
        SubirP = true;
        PlayerChild.GetComponent<Animator>().SetBool("UP", true);
    }
    public void ExitSubir() {
        SubirP = false;
        PlayerChild.GetComponent<Animator>().SetBool("UP",false);
    }

    public void salto() {
        if(grounded) {
            jump = true;
            doubleJump = true;
        } else if(doubleJump) {
            jump = true;
            doubleJump = false;
        }
    }
    void FixedUpdate() {
        float movementX;
        // The left button takes precedence over the right one, and the keyboard axis is read only
        // when neither is held.
        if(BotonIzq.pulsado) {
            movementX =-1;
        } else if(BotonDer.pulsado) {
            movementX = 1;
        }  else {
            movementX = Input.GetAxis("Horizontal");
        }  
  
        if(!movement){
            movementX = 0;
        }
          anim.SetFloat("Speed", Mathf.Abs(movementX));

        transform.position += new Vector3(movementX * speed * Time.deltaTime, 0, 0);

        if(movementX > 0.1f) {
            transform.localScale = new Vector3(1f,1f,1f);
        }

        if(movementX < -0.1f) {
            transform.localScale = new Vector3(-1f,1f,1f);
        }
        // jump is a one-shot flag: vertical velocity is replaced with jumpPower and horizontal
        // velocity is kept.
        if(jump) {
            GetComponent<AudioSource>().Play();
            rb2D.velocity = new Vector2(rb2D.velocity.x, jumpPower);
            jump = false;
        }

    }

    public void EnemyJump() {
        jump = true;
    }

    public void EnemyKnockBack(float enemyPosX){
        jump = true;
        // side is +1 when the enemy is to the right. An enemy at x 5 and a player at x 3 give side
        // 1, which pushes the player left at -2. Because jump is also set, the next FixedUpdate
        // replaces the vertical 1.0 with jumpPower.
        int side = (int)Mathf.Sign(enemyPosX - transform.position.x);

        rb2D.velocity = new Vector2(2.0f * -side, 1.0f);
        movement = false;

        // Input stays locked for 0.8 seconds, and EnableMovement then clears the hit state as
        // well.
        Invoke("EnableMovement", 0.8f);
        hit = true;
    }

    void EnableMovement() {
        movement = true;
        hit = false;
    }

    public void PlayerShooting() {
        // Shots are limited to one per fireRate seconds, and the cooldown starts only when a
        // bullet is actually fired.
        if(Time.time > nextFire) {
            if(GetComponent<PlayerManager>().ammo > 0) {
                AudioSource.PlayClipAtPoint(FireAudio, Camera.main.transform.position, 0.2f);
                nextFire = Time.time + fireRate;
                anim.SetBool("isShooting", true);
                Instantiate(bulletPrefab, bulletspawner.position, bulletspawner.rotation);
                GetComponent<PlayerManager>().ammo -= 1;
            } else if(GetComponent<PlayerManager>().ammo <= 0){
                anim.SetBool("isShooting", false);
            }
        }
        
    }

    public void PlayerSootingEnd() {
        anim.SetBool("isShooting", false);
    }
}
