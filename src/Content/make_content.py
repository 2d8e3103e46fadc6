#!/usr/bin/env python3
"""Makes the placeholder content the game loads (Main.LoadContent): flat-coloured textures,
short silent sounds, the lighting effect Effect1, and the fonts from the .spritefont files
beside this script (through the dotnet-mgcb tool, when it is installed).

Run from anywhere: python3 src/Content/make_content.py
"""
import hashlib, os, re, shutil, struct, subprocess, tempfile

HERE = os.path.dirname(os.path.abspath(__file__))
MAIN = os.path.join(HERE, "..", "Main.cs")

TILE = (25, 25)
CHAR_IDLE, CHAR_MOVE = (60, 25), (80, 25)
GUN = (16, 8)
SIZES = {
    # tiles: Info.tileSize is 25; wall tops share one height
    "sand": TILE, "dirt": TILE, "minesWallSide1": TILE, "minesWallSide1Dec": TILE,
    "desertWallSide1": TILE, "desertWallSide2": TILE, "blankTile": TILE, "exit": TILE,
    "minesWallTop1": (25, 10), "desertWallTop1": (25, 10), "desertGrass": (10, 10),
    # sheets of 20x25 frames that are not idle 3 / move 4
    "mudManCast": (40, 25), "BonkeyWalk": (100, 25), "bHurtMove": (100, 25),
    "HonkeyMove": (80, 25), "HonkeyHurt": (80, 25), "HonkyDeath": (80, 25),
    "ghostChildIdle": (20, 25), "ghostChildMove": (40, 25), "unknownCharacter": (20, 25),
    # other animation sheets: width = frames x frame width
    "torch": (40, 16), "lantern": (40, 16), "campfire": (40, 16), "firePit": (40, 16),
    "firePitBlue": (40, 16), "soulFlame": (40, 16), "fire": (72, 22), "bubbles": (72, 22),
    "flame": (80, 20), "stick": (48, 22), "bulletDestroy": (32, 8), "cloud": (60, 12),
    "dustTrail": (24, 8), "electricity": (128, 24), "explosion": (192, 32),
    "slash1": (60, 20), "slash1Left": (60, 20), "slice": (60, 20),
    # big pictures
    "lightmask": (1000, 1000), "lightMaskDirectional": (1000, 1000), "menuDirt": (300, 220),
    "table": (400, 380), "pointWindow": (230, 160), "pointMenuDown": (230, 160), "dropBanner": (190, 160),
    # guns and blades
    "pistol": GUN, "autocannon": GUN, "autocannonMKII": GUN, "autoshotgun": GUN, "rifle": GUN,
    "shotgun": GUN, "doubleShotgun": GUN, "derrenger": GUN, "dynamiteRevolver": GUN,
    "quickActionRifle": GUN, "laserRifle": GUN, "sawblade launcher": GUN, "chaingun": GUN,
    "thompson": GUN, "handcannon": GUN, "enemyPistol": GUN, "beamCannon": GUN, "phaser": GUN,
    "sniper": GUN, "revolver": GUN, "rocketLauncher": GUN, "flamethrower": GUN, "trapCannon": GUN,
    "knife": GUN, "katana": GUN, "Sword": GUN, "poisonBlade": GUN, "boomerang": (8, 8),
    # shots and sparks
    "bullet": (4, 2), "bullet2": (4, 2), "eprojectile": (4, 4), "gunflash": (6, 6), "spark": (2, 2),
    "laser": (4, 2), "saw": (6, 6), "rocket": (6, 3), "thorn": (4, 2), "scopeParticle": (1, 1),
    "beamHead": (4, 4), "dynamite": (4, 8),
    # interface
    "guiBox": (60, 14), "itemBar": (20, 20), "skillbar": (40, 10), "statBar": (40, 6),
    "xpBar": (60, 6), "xpMeter": (60, 6), "shadow": (16, 6), "ammoBox": (10, 8), "healthPack": (8, 8),
}
CHARACTERS = ("idleTest test1 cannibal1Idle cannibal2Move mudManIdle mudManMove wonkeyIdle wonkeyMove "
              "BonkeyIdle bHurtIdle").split()
SMALL = (16, 16)


def size_of(name):
    if name in SIZES:
        return SIZES[name]
    if name in CHARACTERS or re.search(r"Idle$", name):
        return CHAR_IDLE
    if re.search(r"Move$", name):
        return CHAR_MOVE
    return SMALL


def string7(s):
    data = s.encode("utf-8")
    out, n = b"", len(data)
    while True:
        byte = n & 0x7F
        n >>= 7
        out += bytes([byte | (0x80 if n else 0)])
        if not n:
            return out + data


def xnb(reader, body):
    payload = b"\x01" + string7(reader) + struct.pack("<i", 0) + b"\x00" + b"\x01" + body
    return b"XNBd\x05\x00" + struct.pack("<I", 10 + len(payload)) + payload


def texture(name):
    w, h = size_of(name)
    colour = hashlib.md5(name.encode()).digest()[:3]
    if name.startswith("light"):
        colour = b"\xff\xff\xff"
    alpha = b"\xff"
    if name == "dropBanner":
        # translucent (premultiplied, as SpriteBatch blends): rows drawn under it stay readable
        colour, alpha = b"\x0c\x09\x06", b"\x60"
    pixels = (colour + alpha) * (w * h)
    return xnb("Microsoft.Xna.Framework.Content.Texture2DReader",
               struct.pack("<iIIII", 0, w, h, 1, len(pixels)) + pixels)


def sound():
    rate, samples = 22050, 2205
    wave = struct.pack("<HHIIHHH", 1, 1, rate, rate * 2, 2, 16, 0)
    pcm = b"\x00\x00" * samples
    return xnb("Microsoft.Xna.Framework.Content.SoundEffectReader",
               struct.pack("<I", len(wave)) + wave + struct.pack("<I", len(pcm)) + pcm
               + struct.pack("<iii", 0, 0, samples * 1000 // rate))


LIGHTING = """uniform sampler2D ps_s0;
uniform sampler2D ps_s1;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;
void main()
{
    gl_FragColor = texture2D(ps_s0, vTexCoord0.xy) * texture2D(ps_s1, vTexCoord0.xy) * vFrontColor;
}
"""


def effect():
    """MGFX 10 for OpenGL: one pixel-only pass multiplying the sprite by the lightMask texture."""
    glsl = LIGHTING.encode()
    out = b"MGFX" + bytes([10, 0]) + struct.pack("<ii", 0x5155, 0)
    out += struct.pack("<i", 1) + b"\x00" + struct.pack("<i", len(glsl)) + glsl
    out += b"\x02"
    for slot, uniform in enumerate(("ps_s0", "ps_s1")):
        out += bytes([0, slot, slot, 0]) + string7(uniform) + bytes([slot])
    out += b"\x00\x00"
    out += struct.pack("<i", 2)
    for parameter in ("SpriteTexture", "lightMask"):
        out += bytes([3, 7]) + string7(parameter) + string7("") + struct.pack("<i", 0) + bytes([0, 0]) + struct.pack("<ii", 0, 0)
    out += struct.pack("<i", 1) + string7("Lighting") + struct.pack("<ii", 0, 1)
    out += string7("Pass1") + struct.pack("<iii", 0, -1, 0) + b"\x00\x00\x00"
    out += b"MGFX"
    return xnb("Microsoft.Xna.Framework.Content.EffectReader", struct.pack("<I", len(out)) + out)


def fonts():
    mgcb = shutil.which("mgcb") or os.path.expanduser("~/.dotnet/tools/mgcb")
    if not os.path.exists(mgcb):
        print("mgcb not found (dotnet tool install -g dotnet-mgcb --version 3.8.3): fonts left as they are")
        return
    work = tempfile.mkdtemp()
    args = [mgcb, "/platform:DesktopGL", "/outputDir:" + work, "/intermediateDir:" + work + "/obj",
            "/importer:FontDescriptionImporter", "/processor:FontDescriptionProcessor"]
    for font in sorted(f for f in os.listdir(HERE) if f.endswith(".spritefont")):
        args.append("/build:" + font)
    subprocess.run(args, check=True, cwd=HERE, env=dict(os.environ, DOTNET_ROLL_FORWARD="Major"))
    for f in os.listdir(work):
        if f.endswith(".xnb"):
            shutil.copy(os.path.join(work, f), HERE)


def main():
    source = open(MAIN).read()
    loads = re.findall(r'Content\.Load<(\w+)>\("([^"]+)"\)', source)
    made = set()
    for kind, name in loads:
        if name in made:
            continue
        made.add(name)
        path = os.path.join(HERE, name + ".xnb")
        if kind == "Texture2D":
            data = texture(name)
        elif kind == "SoundEffect":
            data = sound()
        elif kind == "Effect":
            data = effect()
        else:
            continue
        with open(path, "wb") as f:
            f.write(data)
        if kind == "Texture2D":
            print("%-24s %dx%d" % (name, *size_of(name)))
    fonts()


if __name__ == "__main__":
    main()
