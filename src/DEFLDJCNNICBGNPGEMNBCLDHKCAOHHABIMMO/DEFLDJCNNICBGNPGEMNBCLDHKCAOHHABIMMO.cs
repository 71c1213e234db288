// The namespace the MIP/HPT log files import; nothing of it is used.
namespace DEFLDJCNNICBGNPGEMNBCLDHKCAOHHABIMMO
{
}
