/* Stand-in for the native in-app payment and try-and-buy SDK that src/Welrabex/SelneTra.cs wraps.
 * It answers unpaid: create succeeds with any key and checks none, the game is locked (not bought), the trial
 * gives no unlock product for its first three rounds and the unlock product after that, opening the store
 * changes nothing, and no payment succeeds unless a test's own call, selnetra_stub_set_payment (which the
 * game never calls), reports one. Strings are returned malloc'ed or NULL: the runtime frees them.
 * Only the exports that the game's calls reach are here. */
#include <stdint.h>
#include <stdlib.h>

#define UNLOCK_PRODUCT 1
#define TRIAL_ROUNDS 3
#define NONE -1
#define BAD_PRODUCT -101
#define PAYMENT_CANCELLED -9

static int32_t locked = 1;
static int32_t chronometer = 0;
static int32_t paid_product = NONE;
static int32_t paid_result = PAYMENT_CANCELLED;

/* A test's own hook: the store reports a payment of product id with this result on the next poll. */
void selnetra_stub_set_payment(int32_t id, int32_t result) { paid_product = id; paid_result = result; }

/* Each start begins unpaid and locked: nothing bought is remembered from one start to the next. */
int32_t selnetra_create(const char *key, int32_t uimode, int32_t test)
{
    (void)key; (void)uimode; (void)test;
    locked = 1; chronometer = 0; paid_product = NONE; paid_result = PAYMENT_CANCELLED;
    return 1;
}
void selnetra_pause(void) { }
void selnetra_resume(void) { }
void selnetra_destroy(void) { }

int32_t selnetra_isgamelocked(void) { return locked; }
int32_t selnetra_getunlockproduct(int32_t type, int32_t level) { (void)type; return level > TRIAL_ROUNDS ? UNLOCK_PRODUCT : NONE; }
int32_t selnetra_checkinappproductid(int32_t id) { return id == UNLOCK_PRODUCT ? id : BAD_PRODUCT; }
int32_t selnetra_startintegratedui(int32_t id, const char *custom) { (void)id; (void)custom; return 1; }

int32_t selnetra_ischronometerstarted(void) { return chronometer; }
int32_t selnetra_startchronometer(void) { chronometer = 1; return 1; }
int32_t selnetra_stopchronometer(void) { chronometer = 0; return 1; }

int32_t selnetra_geterrorqueuedcheck(void) { return NONE; }
int32_t selnetra_geterrorqueuedvalue(void) { return PAYMENT_CANCELLED; }
int32_t selnetra_reseterrorqueued(void) { return 1; }
int32_t selnetra_checkclick(void) { return NONE; }
int32_t selnetra_getproduitcheck(void) { return paid_product; }
void selnetra_updatedialogformiddleware(int32_t ext, int32_t result) { (void)ext; (void)result; }

/* The payment result for id; asked with done set, the check is cleared and a paid unlock unlocks the game. */
int32_t selnetra_checkunlock(int32_t id, int32_t done)
{
    int32_t result = id == paid_product ? paid_result : PAYMENT_CANCELLED;
    if (done && id == paid_product) {
        if (result >= 0 && id == UNLOCK_PRODUCT) locked = 0;
        paid_product = NONE;
        paid_result = PAYMENT_CANCELLED;
    }
    return result;
}

/* The unlock product's description: one unit, free of charge to show, flagged as the unlock. */
int32_t selnetra_getinappproductamount(int32_t id) { (void)id; return 1; }
int32_t selnetra_getinappproductcurrency(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductprice(int32_t id) { (void)id; return 0; }
char *selnetra_getinappproductpricestring(int32_t id) { (void)id; return NULL; }
float selnetra_getinappproductpricefloat(int32_t id) { (void)id; return 0.0f; }
char *selnetra_getinappproductdescriptionstring(int32_t id) { (void)id; return NULL; }
int32_t selnetra_getinappdiscountdisplay(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappdiscountrate(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappdiscountamountoffered(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappdiscountamountofferedrate(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappdiscountunitamount(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappdiscountunitprice(int32_t id) { (void)id; return 0; }
char *selnetra_getinappdiscountstring(int32_t id) { (void)id; return NULL; }
int32_t selnetra_getinappproductissubscription(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductisunlock(int32_t id) { return id == UNLOCK_PRODUCT; }
int32_t selnetra_getinappproductisfree(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductisfreesilent(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductissilent(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductistcbutton(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductisdoubleconfirm(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductisforceuisdk(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductisdescriptionhtml(int32_t id) { (void)id; return 0; }
int32_t selnetra_getinappproductisonpaymentsilent(int32_t id) { (void)id; return 0; }
char *selnetra_getuitext(int32_t id) { (void)id; return NULL; }
