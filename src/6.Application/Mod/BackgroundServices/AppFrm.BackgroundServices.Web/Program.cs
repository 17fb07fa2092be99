internal class Program
{
}
