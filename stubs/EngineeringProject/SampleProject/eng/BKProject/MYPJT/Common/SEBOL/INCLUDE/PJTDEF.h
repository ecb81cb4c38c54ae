#define PJTMAX 10
