/*
 * Builds one fixed scene of tagged objects, box colliders and game scripts, then drives it from
 * standard input one line at a time until input ends. Each line gives a frame count and then
 * inputs, which replace the previous line's inputs. The engine then steps that many frames and
 * prints a block of player, flame, torch platform, camera, enemy, parallax and flag state, ending
 * in a blank line.
 */
using System.Globalization;
using System.Reflection;
using UnityEngine;

// The invariant culture makes float.Parse read a dot as the decimal mark and keeps printed numbers
// dot-separated whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

GameObject player = Make("Player", new Vector3(0, 0), null);
Box(player, 1, 1, false);
player.AddComponent<Rigidbody2D>();
Animator playerAnimator = player.AddComponent<Animator>();
MovementPlayer movementPlayer = player.AddComponent<MovementPlayer>();
movementPlayer.speed = 5;
movementPlayer.jumpForce = 8;
player.AddComponent<CheckPoints>();

// Mochila hangs off the player and the flame off Mochila, so each position change of the player
// shifts both by the same delta.
GameObject mochila = Make("Mochila", new Vector3(-0.5f, 0.2f), player.transform);
GameObject flame = Make("Flame", new Vector3(-0.5f, 0.2f), mochila.transform);
SpriteRenderer flameSprite = flame.AddComponent<SpriteRenderer>();
MovementFlame movementFlame = flame.AddComponent<MovementFlame>();
movementFlame.speed = 6;
movementFlame.transparente = new Color(1, 1, 1, 0.3f);
movementFlame.tangible = new Color(1, 1, 1, 1);

GameObject mainCamera = Make("MainCamera", new Vector3(0, 1, -10), player.transform);
Camera camera = mainCamera.AddComponent<Camera>();
camera.orthographicSize = 5;
mainCamera.AddComponent<Camara>();

Box(Make("Piso", new Vector3(10, -1), null), 40, 1, false);
Box(Make("CHP", new Vector3(3, 0), null), 1, 2, true);
GameObject flag = Make("Untagged", new Vector3(3, 0), null);
Box(flag, 1, 2, true);
Animator flagAnimator = flag.AddComponent<Animator>();
flag.AddComponent<comprobante>();

GameObject platform = Make("Plataforma", new Vector3(6, 1.5f), null);
Box(platform, 2, 0.5f, false);
Animator platformAnimator = platform.AddComponent<Animator>();
Antorcha antorcha = platform.AddComponent<Antorcha>();
antorcha.findRadius = 2;
antorcha.flamaAn = Make("Untagged", new Vector3(6, 2), platform.transform);
antorcha.cuadro = Make("Untagged", new Vector3(6, 3), platform.transform);
MovePlataform movePlataform = platform.AddComponent<MovePlataform>();
movePlataform.maxL = 3;
movePlataform.maxR = 10;
movePlataform.maxDown = 1;
movePlataform.maxUP = 4;

Box(Make("Muerte", new Vector3(14, 0), null), 1, 1, true);

GameObject enemy = Make("Untagged", new Vector3(-10, 0.5f), null);
enemy.AddComponent<BoxCollider2D>();
Enemy enemyScript = enemy.AddComponent<Enemy>();
enemyScript.visionRadius = 5;
enemyScript.speed = 2;

GameObject layer = Make("Untagged", new Vector3(0, 0, 10), null);
Parallax parallax = layer.AddComponent<Parallax>();
// The multiplier field is non-public, so reflection sets it; if the field is renamed, GetField
// returns null and SetValue throws.
typeof(Parallax).GetField("parallaxMultiplicador", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(parallax, new Vector2(0.5f, 0.5f));

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    // Clearing here makes inputs last only for their line. A button named on two consecutive lines
    // still counts as held, not newly pressed, because Input keeps the previous frame's buttons.
    Input.ReleaseAll();
    foreach (string word in words.Skip(1))
    {
        // E.g. "10 Flame Horizontal=-1 K" runs 10 frames with button Flame held, axis Horizontal
        // at -1 and key K down. A word with exactly one '=' sets an axis, and float.Parse throws
        // on a bad number; otherwise a KeyCode name gives a key and anything else a button.
        string[] axis = word.Split('=');
        if (axis.Length == 2)
        {
            Input.SetAxis(axis[0], float.Parse(axis[1]));
        }
        else if (Enum.TryParse(word, out KeyCode key))
        {
            Input.SetKey(key, true);
        }
        else
        {
            Input.SetButton(word, true);
        }
    }
    // The count is reparsed on each pass; a non-number throws, and zero or a negative count runs
    // no frame but still prints.
    for (int frame = 0; frame < int.Parse(words[0]); frame++)
    {
        Engine.Frame();
    }
    Console.WriteLine($"player {Show(player.transform.position)} scale {player.transform.localScale.x} Run {playerAnimator.GetBool("Run")} Jump {playerAnimator.GetBool("Jump")} Fall {playerAnimator.GetBool("Fall")} Open {playerAnimator.GetBool("Open")}");
    Console.WriteLine($"flame {Show(flame.transform.position)} flame {movementFlame.flame} pose {movementFlame.pose} close {movementFlame.close} alpha {flameSprite.color.a}");
    Console.WriteLine($"cuadro {antorcha.cuadro.activeSelf} poseido {platformAnimator.GetBool("poseido")} platform {Show(platform.transform.position)}");
    Console.WriteLine($"camera {Show(mainCamera.transform.position)} size {camera.orthographicSize:0.0}");
    Console.WriteLine($"enemy {Show(enemy.transform.position)} scale {enemy.transform.localScale.x} parallax {Show(layer.transform.position)} check {flagAnimator.GetBool("check")}");
    Console.WriteLine();
}

// The position is set before parenting, so it is a world position and SetParent leaves the object
// there.
static GameObject Make(string tag, Vector3 position, Transform parent)
{
    GameObject made = new GameObject(tag);
    made.tag = tag;
    made.transform.position = position;
    made.transform.SetParent(parent);
    return made;
}

static void Box(GameObject owner, float width, float height, bool trigger)
{
    BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
    box.size = new Vector2(width, height);
    box.isTrigger = trigger;
}

static string Show(Vector3 v)
{
    return $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";
}
