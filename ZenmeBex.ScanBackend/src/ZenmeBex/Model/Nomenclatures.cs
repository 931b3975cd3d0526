// The Kyocera and Lexmark Web descriptor parsers import this namespace; they use nothing from it.
namespace ZenmeBex.Model.Nomenclatures
{
}
