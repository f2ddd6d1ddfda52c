/// <summary>
/// Ten animal character kinds, from cow at zero through sloth at nine.
/// </summary>
public enum SpritePeopleType
{
    cow,
    dog,
    elephant,
    leopard,
    penguin,
    hippo,
    eagle,
    crocodile,
    owl,
    sloth
}
