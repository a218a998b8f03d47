namespace LW_Client300
{
}
