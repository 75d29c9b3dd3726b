// The pages name the namespace ObriLin.COM (the maker's COM helpers) in a using line but call none of its members;
// this declaration lets them compile.
namespace ObriLin.COM
{
}
