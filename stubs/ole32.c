/* Stand-in for Windows' COM activation: CoCreateInstance returns the easypc stand-in's object. */
static void *(*creator)(void);

void SetCreator(void *(*made)(void))
{
    creator = made;
}

int CoCreateInstance(void *clsid, void *outer, int context, void *iid, void **object)
{
    *object = creator();
    return 0;
}
