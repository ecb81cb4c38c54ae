#define SYSMAX 100
