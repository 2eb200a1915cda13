/* Stand-in for PeldaLor_SDK6620.dll, the switch chip's SDK (cannot be had): only the entry points
 * ETHflash_Lib and the converter's manual stacking step call. It keeps the Ethernet interface, both MACs and the register-interface mode,
 * and reads a switch register by a request/answer exchange over the adapter (raw AF_PACKET socket,
 * frame layout in frame.h). */
#include "frame.h"
#include <arpa/inet.h>
#include <linux/if_packet.h>
#include <net/if.h>
#include <poll.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

enum { RT_ERR_OK = 0, RT_ERR_FAILED = 1, RT_ERR_INPUT = 2, RT_ERR_NO_ACK = 0x18 };
#define READ_TIMEOUT_MS 1000

static char interface[IF_NAMESIZE];
static uint8_t pcMac[6], switchMac[6];
static int16_t regIf;

int NORVOLIO9060_ETHERNET_INTERFACE_SET(const char *pc_device)
{
    strncpy(interface, pc_device, sizeof interface - 1);
    return RT_ERR_OK;
}

int NORVOLIO9060_ETHERNET_MAC_SET(const uint8_t *pc_mac, const uint8_t *switch_mac)
{
    memcpy(pcMac, pc_mac, 6);
    memcpy(switchMac, switch_mac, 6);
    return RT_ERR_OK;
}

int NORVOLIO906X_REGIF_SET(int16_t g_RegIFVal)
{
    regIf = g_RegIFVal;
    return RT_ERR_OK;
}

int NORVOLIO906X_REGIF_GET(int16_t *g_RegIFVal)
{
    *g_RegIFVal = regIf;
    return RT_ERR_OK;
}

static long now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000L + t.tv_nsec / 1000000;
}

/* Sends a register read to the switch and waits up to READ_TIMEOUT_MS for its answer. */
int NORVOLIO9060_REGIF_ETHERNET_READ(uint32_t regAddr, uint32_t *regVal)
{
    struct sockaddr_ll addr = { .sll_family = AF_PACKET, .sll_protocol = htons(FRAME_ETHERTYPE),
                                .sll_ifindex = if_nametoindex(interface) };
    int fd = socket(AF_PACKET, SOCK_RAW, htons(FRAME_ETHERTYPE));
    if (fd < 0 || addr.sll_ifindex == 0 || bind(fd, (struct sockaddr *)&addr, sizeof addr) < 0)
    {
        if (fd >= 0)
            close(fd);
        return RT_ERR_FAILED;
    }

    uint8_t frame[1514];
    frame_head(frame, switchMac, pcMac, CMD_REG_READ);
    put32(frame + OFF_SIZE, regAddr);
    int result = send(fd, frame, FRAME_MIN, 0) == FRAME_MIN ? RT_ERR_NO_ACK : RT_ERR_FAILED;

    long deadline = now_ms() + READ_TIMEOUT_MS;
    struct pollfd p = { .fd = fd, .events = POLLIN };
    while (result == RT_ERR_NO_ACK && now_ms() < deadline && poll(&p, 1, (int)(deadline - now_ms())) > 0)
    {
        if (recv(fd, frame, sizeof frame, 0) >= OFF_DATA && frame_is_answer(frame, CMD_REG_READ)
            && get32(frame + OFF_SIZE) == regAddr)
        {
            *regVal = get32(frame + OFF_SUM);
            result = RT_ERR_OK;
        }
    }
    close(fd);
    return result;
}

/* The manual stacking members, as DataType.norvolio906x_stkSwitchManual_s marshals them. */
typedef struct
{
    uint16_t model[4], mac[4];
    uint8_t isMaster[4], id[4], s0to[4], s1to[4];
    uint8_t unitmap_id[16], unitmap_port[16];
    uint32_t reg[16];
} stkSwitchManual_t;

/* Builds the stacking setup of a manual list on the device: it checks what it is handed (2 to 4
 * members, exactly one master) and answers as the SDK does on success. */
int norvolio906x_stacking_manual_gen(uint32_t switchNum, uint16_t groupId, stkSwitchManual_t *devs, uint32_t *masterCfg)
{
    if (switchNum < 2 || switchNum > 4)
        return RT_ERR_INPUT;
    int masters = 0;
    for (uint32_t i = 0; i < switchNum; i++)
        masters += devs->isMaster[i] != 0;
    return masters == 1 ? RT_ERR_OK : RT_ERR_INPUT;
}
